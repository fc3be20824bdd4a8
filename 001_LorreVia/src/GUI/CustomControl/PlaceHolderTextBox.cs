/*
 * TextBox that shows DefaultText in DefaultFontWeight and DefaultFontStyle while it is empty and
 * unfocused. The placeholder state is recognized by the text and both font settings matching these
 * defaults. Gaining focus clears the placeholder, and losing focus with empty text restores it.
 * Value hides the placeholder by returning "".
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI.CustomControl
{
    class PlaceHolderTextBox : TextBox
    {
        [Category("Place Holder")]
        public string DefaultText { get; set; }

        [Category("Place Holder")]
        public FontWeight DefaultFontWeight { get; set; }

        [Category("Place Holder")]
        public FontStyle DefaultFontStyle { get; set; }

        public string Value
        {
            get
            {
                string temp;
                // Because typing always starts from Normal fonts, typed text equal to DefaultText
                // counts as the placeholder only when both default fonts are also Normal.
                if (IsDefaultText())
                    temp = "";
                else
                    temp = Text;
                return temp;
            }
            set
            {
                // Resets the fonts to Normal so the assigned text shows as a real entry; assigning
                // "" leaves the box empty until it loses focus.
                InitializeForTextEntry();
                Text = value;
            }
        }

        public PlaceHolderTextBox()
        {
            GotKeyboardFocus += this.SetTextOnGotFocus;
            LostKeyboardFocus += this.SetTextOnLostFocus;
            
            // Applied once markup has set DefaultText, unless it gave the box text of its own.
            Initialized += (sender, args) => { if (Text == string.Empty) this.SetDefaultText(); };
        }
        
        private void SetTextOnGotFocus(object sender, RoutedEventArgs args)
        {
            if (IsDefaultText()) InitializeForTextEntry();
        }

        private void SetTextOnLostFocus(object sender, RoutedEventArgs args)
        {
            var tb = (PlaceHolderTextBox)sender;
            if (tb.Text == string.Empty) SetDefaultText();
        }

        public void SetDefaultText()
        {
            Text = DefaultText;
            FontWeight = DefaultFontWeight;
            FontStyle = DefaultFontStyle;
        }

        public void InitializeForTextEntry()
        {
            Text = "";
            FontWeight = FontWeights.Normal;
            FontStyle = FontStyles.Normal;
        }

        private bool IsDefaultText()
        {
            bool isDefault = false;
            if (Text == DefaultText && FontWeight == DefaultFontWeight
                && FontStyle == DefaultFontStyle) isDefault = true;
            return isDefault;
        }
    }
}
