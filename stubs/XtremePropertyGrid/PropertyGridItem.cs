// Stand-in for the Codejock Xtreme PropertyGrid ActiveX control (not available here): only the members the WFP client calls.
// Items of the grid: categories and child items holding values, with combo constraints.
using System;
using System.Collections;
using System.Collections.Generic;
using AxXtremePropertyGrid;

namespace XtremePropertyGrid
{
    /// <summary>
    /// 项目值类型（两种写法取同一值）
    /// </summary>
    public enum PropertyItemType
    {
        PropertyItemString = 0,
        xtpItemTypeText = 0,
        PropertyItemNumber = 1,
        xtpItemTypeNumber = 1,
        PropertyItemDouble = 2,
        xtpItemTypeDouble = 2,
        xtpItemTypeDate = 3
    }

    /// <summary>
    /// 项目按钮标志（两种写法取同一值）
    /// </summary>
    [Flags]
    public enum PropertyItemFlags
    {
        xtpFlagHasExpandButton = 1,
        PropertyItemHasComboButton = 2,
        xtpFlagHasComboButton = 2
    }

    public interface IPropertyGridItem
    {
        string Caption { get; }
        object Value { get; set; }
        int Id { get; set; }
        object Tag { get; set; }
        string Description { get; set; }
        string Format { get; set; }
        bool ReadOnly { get; set; }
        bool Expanded { get; set; }
        PropertyItemFlags Flags { get; set; }
        PropertyGridItemConstraints Constraints { get; }
        IPropertyGridItems Childs { get; }
        IPropertyGridItem AddChildItem(PropertyItemType Type, string Caption, object Value);
    }

    public interface IPropertyGridItems : IEnumerable
    {
        int Count { get; }
        void Clear();
    }

    /// <summary>
    /// 分类或属性项目
    /// </summary>
    public class PropertyGridItem : IPropertyGridItem
    {
        internal AxPropertyGrid Grid;
        internal PropertyItemType Type;
        internal int Level;
        string m_Caption;
        object m_Value;
        string m_Description = "";
        string m_Format = "";
        bool m_ReadOnly;
        bool m_Expanded;
        PropertyItemFlags m_Flags;
        PropertyGridItemConstraints m_Constraints;
        PropertyGridItems m_Childs;

        internal PropertyGridItem(AxPropertyGrid Grid, PropertyItemType Type, string Caption, object Value, int Level)
        {
            this.Grid = Grid;
            this.Type = Type;
            this.Level = Level;
            m_Caption = Caption;
            m_Value = Value;
            m_Constraints = new PropertyGridItemConstraints(Grid);
            m_Childs = new PropertyGridItems(Grid);
        }

        public string Caption { get { return m_Caption; } }
        public object Value { get { return m_Value; } set { m_Value = value; Grid.ItemsChanged(); } }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get { return m_Description; } set { m_Description = value ?? ""; Grid.ItemsChanged(); } }
        public string Format { get { return m_Format; } set { m_Format = value ?? ""; Grid.ItemsChanged(); } }
        public bool ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; Grid.ItemsChanged(); } }
        public bool Expanded { get { return m_Expanded; } set { m_Expanded = value; Grid.ItemsChanged(); } }
        public PropertyItemFlags Flags { get { return m_Flags; } set { m_Flags = value; Grid.ItemsChanged(); } }
        public PropertyGridItemConstraints Constraints { get { return m_Constraints; } }
        public IPropertyGridItems Childs { get { return m_Childs; } }
        internal List<PropertyGridItem> ChildList { get { return m_Childs.List; } }

        public IPropertyGridItem AddChildItem(PropertyItemType Type, string Caption, object Value)
        {
            PropertyGridItem pItem = new PropertyGridItem(Grid, Type, Caption, Value, Level + 1);
            m_Childs.List.Add(pItem);
            Grid.ItemsChanged();
            return pItem;
        }
    }

    /// <summary>
    /// 项目集合（序号从1开始）
    /// </summary>
    public class PropertyGridItems : IPropertyGridItems
    {
        AxPropertyGrid m_Grid;
        internal List<PropertyGridItem> List = new List<PropertyGridItem>();

        internal PropertyGridItems(AxPropertyGrid Grid)
        {
            m_Grid = Grid;
        }

        public int Count { get { return List.Count; } }

        public void Clear()
        {
            List.Clear();
            m_Grid.ItemsChanged();
        }

        public void Remove(int Index)
        {
            List.RemoveAt(Index - 1);
            m_Grid.ItemsChanged();
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    /// <summary>
    /// 下拉列表中的一项
    /// </summary>
    public class PropertyGridItemConstraint
    {
        internal PropertyGridItemConstraint(string Caption)
        {
            this.Caption = Caption;
        }

        public string Caption { get; private set; }
    }

    /// <summary>
    /// 项目的下拉列表（序号从1开始）
    /// </summary>
    public class PropertyGridItemConstraints
    {
        AxPropertyGrid m_Grid;
        internal List<PropertyGridItemConstraint> List = new List<PropertyGridItemConstraint>();

        internal PropertyGridItemConstraints(AxPropertyGrid Grid)
        {
            m_Grid = Grid;
        }

        public PropertyGridItemConstraint this[int Index]
        {
            get { return List[Index - 1]; }
        }

        /// <summary>
        /// 加入一项；Data 不被读取，只显示 Caption
        /// </summary>
        public void Add(string Caption, object Data)
        {
            List.Add(new PropertyGridItemConstraint(Caption));
            m_Grid.ItemsChanged();
        }

        public void Clear()
        {
            List.Clear();
            m_Grid.ItemsChanged();
        }
    }
}
