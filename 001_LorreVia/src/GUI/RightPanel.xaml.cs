/*
 * The side panel switches among a recent-call options view, a contact detail view, a contact edit
 * form, call controls and a default panel, using storyboards from grMain's resources. Each show
 * method starts the hide storyboards of the other views and its own show storyboard, and records
 * the view in optionShowed. The recent, detail and edit views are not shown while
 * GlobalProperties.OnCall is true, which leaves the call control in place. Events from child
 * controls are passed upward through ShowVideo, Hide and AddToContact, and the panel widens while
 * video is shown.
 */
using LorreVia.Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Braletor.SQLite.LorreVia;
using ZenveVel;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for RightPanel.xaml
    /// </summary>
    public partial class RightPanel : UserControl
    {
        // --------------------------------------
        // event RightPanel.ShowVideo

        public event ShowVideoHandler ShowVideo;
        public delegate void ShowVideoHandler(bool enable);
        // --------------------------------------
        // event RightPanel.Hide

        public event HideHandler Hide;
        /// <summary>
        /// reload is true when contact detail closes, false when call control closes, and passed
        /// through unchanged from the edit form.
        /// </summary>
        public delegate void HideHandler(bool reload);
        // --------------------------------------
        // event RightPanel.AddToContact

        public event AddToContactHandler AddToContact;
        /// <summary>
        /// option tells the subscriber which left bar section the request came from; this panel
        /// only sends RECENT.
        /// </summary>
        public delegate void AddToContactHandler(String phonenumber, int type, LeftBar.Option option);
        // --------------------------------------

        public enum RightPanelOption
        {   RECENT_DETAIL,
            CONTACTS_DETAIL, 
            CONTACTS_EDIT,
            CALL_CONTROL
        }

        /// <summary>
        /// Holds the view shown last. It starts as RECENT_DETAIL, the first enum value. Only the
        /// edit-contact methods read it, to skip replaying their show animation.
        /// </summary>
        RightPanelOption optionShowed;

            
        public RightPanel()
        {
            InitializeComponent();
            
        }

        
        // MOSTRAR DETALLE DE RECIENTES
        internal void ShowContactOptions(Call o)
        {
            // The options view is not animated; it is made visible directly and then loaded with
            // the call.
            if (!GlobalProperties.OnCall)
            {
                this.optionShowed = RightPanelOption.RECENT_DETAIL;

                this.HideContactDetail();
                this.HideCallControl();
                this.HideEditContact();
                this.HideDefaultPanel();
                this.ctrlContactOptions.Visibility = System.Windows.Visibility.Visible;
                this.ctrlContactOptions.LoadInfo(o);
            }
        }


        // OCULTAR CONTROL DE LLAMADA

        public void HideCallControl()
        {
          // FindResource throws if the key is not among grMain's resources. Begin(this) targets
          // this panel's named elements.
          Storyboard story = (Storyboard)this.grMain.FindResource("sbdHideCallOption");
          story.Begin(this);
        }

        // MOSTRAR CONTROL DE LLAMADA

        

        public void ShowCallControl()
        {
            
           
            // Unlike the overload below, this does not hide the detail or edit views itself.
            ctrlContactOptions.Visibility = System.Windows.Visibility.Hidden;
            this.optionShowed = RightPanelOption.CALL_CONTROL;
            this.HideDefaultPanel();
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowCallOption");

            story.Begin(this);
            
        }

        public void ShowCallControlInmediatly()
        {
            ctrlContactOptions.Visibility = System.Windows.Visibility.Hidden;
            this.optionShowed = RightPanelOption.CALL_CONTROL;
            this.HideDefaultPanel();
            
            // The same steps as ShowCallControl, but with the fast storyboard, for showing the
            // controls without the usual animation.
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowFastCallOption");
          
            story.Begin(this);

        }

        private void ctrlContactOptions_CallClick(Call call)
        {
            
        }

        internal void ShowCallControl( ZenveVel.PrinelioCall call, bool CallAcepted)
        {
           

            // This path ignores OnCall, so it can run while a call starts. After the other views
            // are hidden, InitializeCall gives the call control the call and whether it was
            // already accepted.
            this.HideContactDetail();
            this.HideDefaultPanel();
            this.HideEditContact();
            this.HideDefaultPanel();
            this.ShowCallControl();
            this.ctrlCallControl.InitializeCall(call, CallAcepted);
            
        }

        // MOSTRAR EDITAR CONTACTO

        public void ShowEditContact(bool Initialize=true)
        {
            if (!GlobalProperties.OnCall)
            {
                this.ctrlContactOptions.Visibility = System.Windows.Visibility.Hidden;
                this.HideCallControl();
                this.HideDefaultPanel();
                this.HideContactDetail();

                // Callers pass false when they have already filled the form, so its data is not
                // cleared back to an empty number and type 0.
                if (Initialize)
                {
                    this.ctrlEditContact.InitializeData("", 0);
                }

                // When the form is already shown, the show animation is not played again.
                if (this.optionShowed != RightPanelOption.CONTACTS_EDIT)
                {
                    Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowEditContact");
                    story.Begin(this);
                }

                this.optionShowed = RightPanelOption.CONTACTS_EDIT;
            }
        }

        public void ShowEditContactInmediatly()
        {
            if (!GlobalProperties.OnCall)
            {
                this.HideCallControl();
                this.HideDefaultPanel();
                this.HideContactDetail();
                // Unlike ShowEditContact, this always clears the form and leaves
                // ctrlContactOptions visibility as it is.
                this.ctrlEditContact.InitializeData("", 0);
                if (this.optionShowed != RightPanelOption.CONTACTS_EDIT)
                {
                    Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowFastEditContact");
                    story.Begin(this);
                }

                this.optionShowed = RightPanelOption.CONTACTS_EDIT;
            }
        }

        // OCULTAR EDITAR CONTACTO

        public void HideEditContact()
        {
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdHideEditContact");
            story.Begin(this);
        }

        // MOSTRAR PANEL DEFAULT

        public void ShowDefaultPanel()
        {
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowDefaultPanel");
            story.Begin(this);
            // Visibility is set alongside the storyboard. HideDefaultPanel sets it to Hidden the
            // same way.
            this.ctrlDefaultPanel.Visibility = System.Windows.Visibility.Visible;
        }

        // OCULTAR PANEL DEFAULT

        public void HideDefaultPanel()
        {
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdHideDefaultPanel");
            story.Begin(this);
            this.ctrlDefaultPanel.Visibility = System.Windows.Visibility.Hidden;
        }


        // MOSTRAR DETALLE DE CONTACTO

        public void ShowContactDetail(Contact contact)
        {
            if (!GlobalProperties.OnCall)
            {
                this.optionShowed = RightPanelOption.CONTACTS_DETAIL;
                this.HideCallControl();
                this.HideDefaultPanel();
                this.HideEditContact();
                Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowContactDetail");
                // The contact is loaded before the animation starts, so the view never shows old
                // data.
                ctrlContactDetail.InitializeData(contact);
                story.Begin(this);
            }
        }

        public void ShowContactDetailInmediatly(Contact contact)
        {
            if (!GlobalProperties.OnCall)
            {
                this.optionShowed = RightPanelOption.CONTACTS_DETAIL;
                this.HideCallControl();
                this.HideDefaultPanel();
                this.HideEditContact();
                Storyboard story = (Storyboard)this.grMain.FindResource("sbdShowFastContactDetail");
                ctrlContactDetail.InitializeData(contact);
                story.Begin(this);
            }
        }


        // OCULTAR DETALLE DE CONTACTO

        public void HideContactDetail()
        {
            Storyboard story = (Storyboard)this.grMain.FindResource("sbdHideContactDetail");
            story.Begin(this);
        }


        private void ctrlEditContact_Hide(bool reload)
        {
            this.Hide(reload);
        }

        private void ctrlContactOptions_AddContact(string phonenumber, int type, bool toActualContact)
        {
            // For a new contact, the edit form is pre-filled with the number and type, then opened
            // without clearing it. For an existing contact, the request is passed upward with
            // RECENT as the source.
            if(!toActualContact)
            {
                this.ctrlEditContact.InitializeData(phonenumber, type);
                this.ShowEditContact(false);
            }
            else
            {
                this.AddToContact(phonenumber, type, LeftBar.Option.RECENT);
            }
        }

        private void ctrlCallControl_Hide()
        {
            this.Hide(false);
        }

        private void ctrlContactDetail_Hide()
        {
           this.Hide(true);
        }

        private void ctrlContactDetail_ContactEdited(Contact contact)
        {
            // The form is filled with the contact first, so ShowEditContact(false) keeps that
            // data.
            this.ctrlEditContact.InitializeData(contact);
            this.ShowEditContact(false);
        }

        private void ctrlCallControl_ShowVideo(bool enable)
        {
            this.ShowVideo(enable);
            // The event is raised before resizing. The panel widens to 520 to make room for video
            // and returns to 288 otherwise.
            if (enable)
            {
                this.Width = 520;
            }
            else
            {
                this.Width = 288;
            }
           
        }


    }
}
