/*
 * Wraps a slider that mirrors a scroll position inverted, so that position zero puts the slider at
 * its maximum.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI.CustomControl
{
    /// <summary>
    /// Lógica de interacción para ScrollBarIOS.xaml
    /// </summary>
    public partial class ScrollBarIOS : UserControl
    {
        public ScrollBarIOS()
        {
            this.InitializeComponent();
        }

        public void PositionSet(double height, double pos)
        {

            slScroll.Maximum = height;
            // Example: height 500 and pos 120 give Value 380.
            slScroll.Value = height - pos;



        }
    }
}
