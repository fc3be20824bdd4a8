/*
 * Header control for a block of contacts, showing the uppercased first letter, or # for characters
 * ordered before 'A' such as digits.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for ContactsDivider.xaml
    /// </summary>
    public partial class ContactsDivider : UserControl
    {
        char firstLetter;

        public ContactsDivider()
        {
            InitializeComponent();
        }

        public ContactsDivider(char firstLetter)
            : this()
        {
            this.firstLetter = Char.ToUpper(firstLetter);

            // The comparison is by char code, so '7' gives #, 'b' gives B, and '_' stays _ because
            // it sorts after 'A'.
            if (this.firstLetter < 'A')
                txtDividerText.Text = "#";
            else
                txtDividerText.Text = this.firstLetter.ToString();
        }
    }
}
