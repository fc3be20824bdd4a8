/*
 * Volume control in which a progress bar mirrors a slider. Each change made through the slider or
 * through Value is compared with oldValue, the last value seen, to raise ValueIncrement or
 * ValueDecrement.
 */
using System.Windows.Controls;
using System.Windows;

namespace LorreVia.GUI.CustomControl
{
    /// <summary>
    /// Interaction logic for VolumeSlide.xaml
    /// </summary>
    public partial class VolumeSlide : UserControl
    {
        public delegate void ValueIncrementHandler();
        public delegate void ValueDecrementHandler();

        public event ValueIncrementHandler ValueIncrement;
        public event ValueDecrementHandler ValueDecrement;

        public double oldValue;

        public double Value
        { 
            get { return slider1.Value; }
            set
            {
                // slider1_ValueChanged passes in the slider's already-updated value, so only the
                // comparison and the event run. An equal value raises nothing. For example, with
                // oldValue 10 and the slider moved to 13, ValueIncrement fires and oldValue
                // becomes 13.
                if(oldValue!=value)
                {
                    slider1.Value = value;
                    if(oldValue>slider1.Value && ValueDecrement != null)
                        ValueDecrement();
                    else if(oldValue<slider1.Value && ValueIncrement != null)
                        ValueIncrement();

                    oldValue = slider1.Value;
                }                
            } 
        }

        public VolumeSlide()
        {
            InitializeComponent();
            // Matching maximums make the bar's fill track the slider position.
            progressBar1.Maximum = slider1.Maximum;
            oldValue = slider1.Value;
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            progressBar1.Value = slider1.Value;
            Value = slider1.Value;
        }

        internal void SetMaxVolume()
        {
            // Each step of 3 fires ValueChanged and therefore one ValueIncrement; the slider keeps
            // the last step from passing Maximum.
            while (slider1.Value < slider1.Maximum)
            {
                slider1.Value += 3;
            }
        }

        internal void SetMuted()
        {
            while (slider1.Value > slider1.Minimum)
            {
                slider1.Value -= 3;
            }
        }
    }
}
