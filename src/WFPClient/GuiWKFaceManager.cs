/*
 * Listens on an IGuiCaculateMessagePath for batches of work-face, indicator and tunnel codes. For
 * each work-face code in a batch it builds a GuiWKFaceBaseInfo and sends it back through the same
 * message path. The constructor subscribes to On_TunlCodeAndGuiCodeReceived and FunDistroyMe
 * unsubscribes. Until FunDistroyMe is called, the path holds a reference to this manager and keeps
 * invoking it on every batch.
 */
using System.Collections.Generic;

namespace IXVOTEC.MSRP.WFPClient
{
    internal class WKFaceManager
    {
        protected IGuiCaculateMessagePath m_MessagePath = null;
        protected System.Collections.SortedList m_UseWKFaceCol = new System.Collections.SortedList(0);		//所用的采煤工作面
        /// <summary>
        /// 初始化构造函数
        /// </summary>
        public WKFaceManager(IGuiCaculateMessagePath pMessagePath)
        {
            this.m_MessagePath = pMessagePath;
           // pMessagePath is dereferenced immediately, so a null path throws here.
           m_MessagePath.On_TunlCodeAndGuiCodeReceived += new EVENT_GuiAndTunlCodeReceiver(FunOnTunlAndGuiCodeReceived);
        }
        #region 事件处理
        /// <summary>
        /// 处理接收到的工作面、指标及巷道编码
        /// </summary>
        /// <param name="WKCodeCol"></param>
        /// <param name="GuiCodeCol"></param>
        /// <param name="TunIDCol"></param>
        /// <param name="CurGuiValueType"></param>
        private void FunOnTunlAndGuiCodeReceived(System.Collections.SortedList WKCodeCol, System.Collections.SortedList GuiCodeCol, System.Collections.SortedList TunIDCol, EnumGuiValueType CurGuiValueType)
        {
            //得到掘进工作面编码.
            string strWKFaceID = "";

            m_UseWKFaceCol = new System.Collections.SortedList(0);
            GuiWKFaceBaseInfo CurWKFace;
            // WKCodeCol is walked by position, so work faces are handled in the SortedList's key
            // order and only its values are used as IDs. Every face receives the same full
            // indicator and tunnel collections. For example, a list of two entries produces two
            // FunSendSearchWKFaceGuiReult calls, in key order.
            for (int i = 0; i < WKCodeCol.Count; i++)
            {
                strWKFaceID = WKCodeCol.GetByIndex(i).ToString();

                CurWKFace = FunCreateWKFaceInfo(strWKFaceID, GuiCodeCol, TunIDCol, CurGuiValueType);
                this.m_MessagePath.FunSendSearchWKFaceGuiReult(CurWKFace);
            }
        }

        /// <summary>
        /// 根据工作面编号创建符合要求的工作面
        /// </summary>
        /// <param name="strWKFaceID"></param>
        /// <returns></returns>
        private GuiWKFaceBaseInfo FunCreateWKFaceInfo(string strWKFaceID, System.Collections.SortedList GuiCodeCol,
            System.Collections.SortedList TunCodeCol, EnumGuiValueType CurGuiValueType)
        {
            GuiWKFaceBaseInfo objWKFaceInfo = new GuiWKFaceBaseInfo(strWKFaceID, GuiCodeCol, TunCodeCol, CurGuiValueType);
            return objWKFaceInfo;
        }
        #endregion

        #region  销毁自己
        /// <summary>
        /// 销毁自己
        /// </summary>
        public void FunDistroyMe()
        {
            try
            {
                // Removing a newly created delegate still detaches the original handler, because
                // delegate equality compares target and method. The empty catch swallows any
                // failure, so teardown does not throw.
                m_MessagePath.On_TunlCodeAndGuiCodeReceived -= new EVENT_GuiAndTunlCodeReceiver(FunOnTunlAndGuiCodeReceived);
            }
            catch { }
        }
        #endregion
    }
}
