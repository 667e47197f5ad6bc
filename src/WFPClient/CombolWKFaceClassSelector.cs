/*
 * A drop-down list of three fixed work-face captions that maps the selected caption back to an
 * EnumWorkFaceType value. Call FunInitControl before FunGetWorkFaceType: it fills the list and
 * selects index 0, and on an empty list SelectedIndex is -1, so indexing Items would throw.
 */
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    internal class CombolWKFaceClassSelector : System.Windows.Forms.ComboBox
    {
        public CombolWKFaceClassSelector()
        {
        }

        public void FunInitControl()
        {
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Items.Clear();
            this.Items.Add("采煤工作面");
            this.Items.Add("煤巷掘进工作面");
            this.Items.Add("石门掘进工作面");
            this.SelectedIndex = 0;
        }

        public EnumWorkFaceType FunGetWorkFaceType()
        {
            EnumWorkFaceType objRetType;
            string strItemValue = this.Items[this.SelectedIndex].ToString();
            // Matching is by exact caption text, so these strings must stay identical to those
            // added in FunInitControl; any other text yields enmNone.
            if (strItemValue == "采煤工作面")
            {
                objRetType = EnumWorkFaceType.enmWorkMineType;
            }
            else if(strItemValue == "煤巷掘进工作面")
            {
                objRetType = EnumWorkFaceType.enmDriveCoalRoadType;
            }
            else if (strItemValue == "石门掘进工作面")
            {
                objRetType = EnumWorkFaceType.enmDriveRockRoadType;
            }
            else
            {
                objRetType = EnumWorkFaceType.enmNone;
            }
            return objRetType;
        }
    }
}
