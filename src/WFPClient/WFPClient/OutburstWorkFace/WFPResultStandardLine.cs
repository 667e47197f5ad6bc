/*
 * Defines GuiLine, a TeeChart Line series that only passes its constructors to the base class.
 */
using Steema.TeeChart.Styles;
using Steema.TeeChart;

namespace IXVOTEC.MSRP.WFPClient
{
    class GuiLine:Line
    {
        public GuiLine(Steema.TeeChart.Chart C)
            : base(C)
        {

        }
        public GuiLine()
            : base()
        {

        }
    }
}
