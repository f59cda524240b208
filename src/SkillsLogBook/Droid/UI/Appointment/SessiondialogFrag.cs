/*
 * Three modal dialogs used while an appointment is being stopped. SessiondialogFrag shows a
 * session-note editor prefilled from a template, with a live remaining-character count. It saves
 * the note through PatientNotesClientManager and then calls AppointmentFrag.stoppingAppointment
 * with true on success or false on cancel. SessionSignatureDialog captures a drawn therapist
 * signature, saves it as a Base64 PNG and records it in a static field. It then hands control back
 * to whichever fragment it was given. TempDialogFrag is a DialogFragment that asks for
 * confirmation before calling AppointmentFrag.stopAppointment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using CARD.Skillsbook.Core;
using SkillsLogBook.Droid;
using CARD.Skillsbook.Model;
using SkillsLogBook.Droid.UI.Helpers;

using Android.Text;
using Android.Text.Format;
using SignaturePad;
using Android.Graphics;
using Android.Util;
using System.IO;
using Java.IO;
using System.ComponentModel.DataAnnotations;

namespace SkillsLogBook.Droid.UI.Appointment
{
    /// <summary>
    /// Plain wrapper around an Android Dialog rather than a fragment: the constructor builds and
    /// shows it, and the two button handlers end it.
    /// </summary>
    public class SessiondialogFrag
    {
        private Dialog dialogView;
        AppointmentFrag appfrag;
        Context context;
        private CARDAppointment currentAppointment;
        private CARDTherapistProfile currentProfile;
        int height;
        int width;
        TextView txtSesssionTherapist;
        TextView txtSesssionDate;
        TextView txtremaincharactor;
        EditText txtsessionnote;
        Button btnSaveStartAppointment;
        Button btnCancel;
        /// <summary>
        /// Starts at 0 and is replaced in the constructor by the session-note limit from the
        /// repository; C# allows assigning a readonly field there.
        /// </summary>
        private readonly int SESSION_NOTE_BODY_CHARACTER_LIMIT = 0;
        CARDPatientNote currentSessionNote;
        CARDPatientNote note;
        /// <summary>
        /// The height and width passed in are used only to size the dialog window, which is shown
        /// before the constructor returns.
        /// </summary>
        public SessiondialogFrag(CARDAppointment appointment, AppointmentFrag appfrag, Context context, int height, int width)
        {
            this.height = height;
            this.width = width;
            this.appfrag = appfrag;
            this.context = context;
            this.currentAppointment = appointment;
            // The locally stored profile supplies the therapist name shown in the header and the
            // author IDs and names written into the saved note.
            currentProfile = CommonFunction.LoadProfileLocally();

            Activity activity = ((Activity)context);
            dialogView = new Dialog(activity);
            // Not cancelable, so the back button cannot close it; only Save or Cancel ends the
            // dialog, and each reports back to appfrag.
            dialogView.SetCancelable(false);
            dialogView.Window.RequestFeature(WindowFeatures.NoTitle);
            dialogView.SetContentView(Resource.Layout.sessiondialog);
            LayoutInflater inflater = activity.LayoutInflater;
            txtSesssionTherapist = dialogView.FindViewById<TextView>(Resource.Id.txtSesssionTherapist);
            txtSesssionDate = dialogView.FindViewById<TextView>(Resource.Id.txtSesssionDate);
            txtremaincharactor = dialogView.FindViewById<TextView>(Resource.Id.txtremaincharactor);
            txtsessionnote = dialogView.FindViewById<EditText>(Resource.Id.txtsessionnote);
            btnSaveStartAppointment = dialogView.FindViewById<Button>(Resource.Id.btnSaveStartAppointment);
            btnCancel = dialogView.FindViewById<Button>(Resource.Id.btnCancel);
            txtSesssionTherapist.Text = "Therapist Name : " + currentProfile.FirstName + " " + currentProfile.LastName;
            txtSesssionDate.Text = "Session Date Time : " + CommonFunction.getFormatedDate(currentAppointment.ActualStartTime.ToString());
            btnSaveStartAppointment.Click += BtnSaveStartAppointment_Click;

            btnSaveStartAppointment.Text = SettingsClientManager.AppSettings.IsNPAUser ? "Save & Stop Appointment" : "Save";

            // A width of 0 with a weight lets the parent LinearLayout share space by weight, so
            // the longer NPA label gets 0.5 instead of 0.2.
            var param = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent)
            {
                Weight = SettingsClientManager.AppSettings.IsNPAUser ? 0.5f : 0.2f
            };
            btnSaveStartAppointment.LayoutParameters = param;

            btnCancel.Click += BtnCancel_Click;
            SESSION_NOTE_BODY_CHARACTER_LIMIT = SkillsbookRepository.GetCharacterLimitOfNoteType(NoteTypes.Session);
            // The length filter truncates typed or pasted input at the limit, so typing cannot
            // push the remaining count below zero.
            txtsessionnote.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(SESSION_NOTE_BODY_CHARACTER_LIMIT) });
            txtremaincharactor.Text = txtsessionnote.Text.Length != 0 ? ("Remaining characters: " + (SESSION_NOTE_BODY_CHARACTER_LIMIT - txtsessionnote.Text.Length).ToString()) : ("Remaining characters: " + SESSION_NOTE_BODY_CHARACTER_LIMIT.ToString());
            txtsessionnote.Text = SkillsbookRepository.GetSessionNoteTemplateNote(currentAppointment.AppointmentID);

            // Places the cursor after the template text so the therapist continues typing at the
            // end.
            txtsessionnote.SetSelection(txtsessionnote.Text.Length);
            txtremaincharactor.Visibility = ViewStates.Visible;
            // Recomputed after the template is loaded. For example, a limit of 500 and a
            // 120-character template shows "Remaining characters: 380".
            txtremaincharactor.Text = "Remaining characters: " + (SESSION_NOTE_BODY_CHARACTER_LIMIT - txtsessionnote.Text.Length).ToString();
            txtsessionnote.TextChanged += delegate (object ve, Android.Text.TextChangedEventArgs e)
            {
                // The empty-text branch gives the same result as limit minus zero; the count
                // updates on every edit.
                txtremaincharactor.Text = txtsessionnote.Text.Length == 0 ? ("Remaining characters: " + SESSION_NOTE_BODY_CHARACTER_LIMIT.ToString()) : ("Remaining characters: " + (SESSION_NOTE_BODY_CHARACTER_LIMIT - txtsessionnote.Text.Length).ToString());
            };

            // The integer division runs first. With width 1080 and height 1920, this gives 270 ×
            // 2.8 = 756 by 480 × 3.7 = 1776 pixels, about 70% by 92%.
            dialogView.Window.SetLayout(Convert.ToInt32(width / 4 * 2.8), Convert.ToInt32((height / 4) * 3.7));
            dialogView.Show();
        }

        /// <summary>
        /// Cancel saves nothing and reports false to the appointment fragment.
        /// </summary>
        void BtnCancel_Click(object sender, EventArgs e)
        {
            dialogView.Dismiss();
            appfrag.stoppingAppointment(false);
        }


        /// <summary>
        /// Both branches build the same session note. The first also copies NoteID from
        /// currentSessionNote, so an existing note is targeted instead of a new one. SessionEndTime
        /// is empty while the appointment is in progress. It holds ActualEndTime for Completed or
        /// CompletedUnposted, and is empty for any other state.
        /// </summary>
        private void BtnSaveStartAppointment_Click(object sender, EventArgs e)
        {
            if (currentSessionNote != null)
            {
                note = new CARDPatientNote()
                {
                    Note = txtsessionnote.Text,
                    NoteID = currentSessionNote.NoteID,
                    Title = "",
                    PatientID = currentAppointment.PatientID,
                    AppointmentID = currentAppointment.AppointmentID,
                    UserType = LoginClientManager.UserType,
                    AuthorTherapistID = currentProfile.TherapistID,
                    AuthorUserID = currentProfile.UserID,
                    AuthorFirst = currentProfile.FirstName,
                    AuthorLast = currentProfile.LastName,
                    DateCreated = DateTime.Now,
                    NoteType = NoteTypes.Session,
                    IsNPATemplateUsed = true,
                    SessionStartTime = currentAppointment.ActualStartTime.ToString(),
                    SessionEndTime = currentAppointment.State == CARDAppointmentState.InProgress ? "" : (currentAppointment.State == CARDAppointmentState.Completed || currentAppointment.State == CARDAppointmentState.CompletedUnposted) ? currentAppointment.ActualEndTime.ToString() : ""
                };
            }
            else
            {
                note = new CARDPatientNote()
                {
                    Note = txtsessionnote.Text,
                    Title = "",
                    PatientID = currentAppointment.PatientID,
                    AppointmentID = currentAppointment.AppointmentID,
                    UserType = LoginClientManager.UserType,
                    AuthorTherapistID = currentProfile.TherapistID,
                    AuthorUserID = currentProfile.UserID,
                    AuthorFirst = currentProfile.FirstName,
                    AuthorLast = currentProfile.LastName,
                    DateCreated = DateTime.Now,
                    NoteType = NoteTypes.Session,
                    IsNPATemplateUsed = true,
                    SessionStartTime = currentAppointment.ActualStartTime.ToString(),
                    SessionEndTime = currentAppointment.State == CARDAppointmentState.InProgress ? "" : (currentAppointment.State == CARDAppointmentState.Completed || currentAppointment.State == CARDAppointmentState.CompletedUnposted) ? currentAppointment.ActualEndTime.ToString() : ""
                };
            }

            // An empty result list means the note passed validation; only the first error message
            // is shown to the user.
            List<ValidationResult> validationResults = PatientNotesClientManager.SaveSessionNote(note, currentAppointment, true);
            var isValid = validationResults.Count == 0;
            var validationError = validationResults.FirstOrDefault();

            if (validationError != null)
            {
                // Warning message
               DialogManager.getInstance().positiveButtonDialog(context, "Warning" , validationError.ErrorMessage, false);

            }

            // On failure the dialog stays open so the text can be corrected and saved again.
            if (isValid == true)
            {
                dialogView.Dismiss();
                appfrag.stoppingAppointment(true);
            }

        }



    }


    /// <summary>
    /// Signature capture shown either from the appointment screen or from correspondence notes; the
    /// fragment that is non-null decides where control returns.
    /// </summary>
    public class SessionSignatureDialog
    {
        private Dialog dialogView;
        private SignaturePadView signaturePadView;
        private Button btn_skip;
        private Button btn_submit;
        private AppointmentFrag appointmentFrag;
        private CorrespondenceNotesFrag correspondenceNotesFrag;
        private Context context;
        private CARDAppointment cardappointment;
        /// <summary>
        /// Static, so the captured signature outlives this dialog instance. Submit replaces it with
        /// a new object and Skip sets it to null.
        /// </summary>
        public static AppointmentSignatureScreenSignatures signatures;
        public SessionSignatureDialog()
        {
        }
        /// <summary>
        /// One of appointmentFrag and correspondenceNotesFrag is expected to be null. Submit checks
        /// appointmentFrag first, while Skip checks correspondenceNotesFrag first.
        /// </summary>
        public SessionSignatureDialog(CARDAppointment cardappointment, AppointmentFrag appointmentFrag, CorrespondenceNotesFrag correspondenceNotesFrag, Context context, int height, int width)
        {
            this.cardappointment = cardappointment;
            this.appointmentFrag = appointmentFrag;
            this.correspondenceNotesFrag = correspondenceNotesFrag;
            this.context = context;
            // Log event
            AnalyticsServiceDroid.getInstance(context).setEventValue("Session_Note_Signature_Screen", "Oncreate_AppointmentId_" + cardappointment.AppointmentID.ToString(), LoginClientManager.TherapistID.ToString(), context);

            Activity activity = ((Activity)context);
            dialogView = new Dialog(activity);
            dialogView.SetCancelable(false);
            dialogView.Window.RequestFeature(WindowFeatures.NoTitle);
            dialogView.SetContentView(Resource.Layout.sessionsignaturedialog);
            LayoutInflater inflater = activity.LayoutInflater;
            btn_skip = dialogView.FindViewById<Button>(Resource.Id.btn_skip);
            btn_submit = dialogView.FindViewById<Button>(Resource.Id.btn_submit);
            this.signaturePadView = dialogView.FindViewById<SignaturePadView>(Resource.Id.signaturePadView);
            // The pad background colour is read as a string resource and parsed, so that resource
            // must hold a colour string such as "#RRGGBB".
            this.signaturePadView.SetBackgroundColor(Color.ParseColor(context.Resources.GetString(Resource.Color.light_gray)));
            this.signaturePadView.StrokeColor = Color.Black;
            // The clear control's text is blanked and replaced by an eraser icon background.
            this.signaturePadView.ClearLabel.Text = "";
            this.signaturePadView.StrokeWidth = 7;
            this.signaturePadView.ClearLabel.SetBackgroundResource(Resource.Drawable.eraser_icon);
            this.signaturePadView.ClearLabel.Visibility = ViewStates.Visible;
            this.signaturePadView.ClearLabel.Click += ClearLabel_Click;
            btn_skip.Click += Skip_Click;
            btn_submit.Click += submit_Click;
            // The width works out to about half the screen (width / 4 × 2), and the height wraps
            // the content.
            dialogView.Window.SetLayout(Convert.ToInt32(width / 4 * 2), WindowManagerLayoutParams.WrapContent);
            dialogView.Show();
        }

        /// <summary>
        /// A blank pad shows a warning and keeps the dialog open. Otherwise the dialog is
        /// dismissed, the signature is built and saved, and the caller is notified.
        /// </summary>
        private void submit_Click(object sender, EventArgs e)
        {

            if (Validate())
            {

                dialogView.Dismiss();
                CreateObjSignature();
                if (appointmentFrag != null)
                {
                    appointmentFrag.stoppingAppointment(false);
                }
                else
                {
                    correspondenceNotesFrag.LoadSessionAsync();
                }
            }
        }

        private void Skip_Click(object sender, EventArgs e)
        {
            dialogView.Dismiss();
            // Clearing the static field shows that no signature was captured for this session.
            signatures = null;
            if (this.correspondenceNotesFrag != null)
            {
                this.correspondenceNotesFrag.LoadSessionAsync();
            }
            else
            {
                appointmentFrag.stoppingAppointment(false);
            }

        }

        /// <summary>
        /// Only the therapist signature is filled; the authorized-representative slot stays null.
        /// The pad image is compressed to PNG and Base64-encoded into SignatureVectorJson, while
        /// SignatureData and the location fields stay null. The signature is then saved through
        /// SignatureClientManager.
        /// </summary>
        private void CreateObjSignature()
        {
            signatures = new AppointmentSignatureScreenSignatures();
            signatures.isDone = true;
            signatures.TherapistSignature = new CARDSignature();
            signatures.AuthorizedRepresentativeSignature = null;
            signatures.TherapistSignature.NameOfSigner = LoginClientManager.UserContext.Username;
            signatures.TherapistSignature.SignatureType = SignatureType.Therapist;

            using (var stream = new System.IO.MemoryStream())
            {
                // The image is taken from the pad view, so this must run while the view still
                // holds the strokes, before the pad is cleared.
                Bitmap bitmap = signaturePadView.GetImage(false);
                bitmap.Compress(Bitmap.CompressFormat.Png, 100,
                    stream);
                byte[] data = stream.ToArray(); // TO CONVERT IT TO BYTE ARRAY
                signatures.TherapistSignature.SignatureVectorJson = Base64.EncodeToString(data, Base64Flags.Default);
            }
            signatures.TherapistSignature.SignatureData = null;
            signatures.TherapistSignature.DateCaptured = DateTime.Now;
            signatures.TherapistSignature.CapturingTherapistID = LoginClientManager.TherapistID;
            signatures.TherapistSignature.Latitude = null;
            signatures.TherapistSignature.Longitude = null;
            signatures.TherapistSignature.AppointmentID = cardappointment.AppointmentID;
            signatures.TherapistSignature.UserType = cardappointment.UserType;
            SignatureClientManager.SaveSignature(signatures.TherapistSignature);
        }

        /// <summary>
        /// The only check is whether anything was drawn on the pad.
        /// </summary>
        private bool Validate()
        {
            if (signaturePadView.IsBlank)
            {
                DialogManager.getInstance().positiveButtonDialog(context, "Warning", " Signature field must be signed", false);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Keeps the eraser control visible after it is tapped.
        /// </summary>
        private void ClearLabel_Click(object sender, EventArgs e)
        {
            this.signaturePadView.ClearLabel.Visibility = ViewStates.Visible;
        }
    }

    /// <summary>
    /// Confirmation dialog asking whether to stop the appointment; it needs an AppointmentFrag set
    /// through NewInstance before it is shown.
    /// </summary>
    public class TempDialogFrag : Android.Support.V4.App.DialogFragment
    {
        AlertDialog dialog;
        AppointmentFrag appointmentFrag;
        public TempDialogFrag()
        {
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Returns a new fragment that holds appointmentFrag.
        /// </summary>
        public TempDialogFrag NewInstance(AppointmentFrag appointmentFrag)
        {
            // The fragment reference is stored in a plain field on the new instance, not in the
            // arguments bundle.
            TempDialogFrag tempDialogFrag = new TempDialogFrag();
            tempDialogFrag.appointmentFrag = appointmentFrag;
            return tempDialogFrag;
        }
        /// <summary>
        /// Builds a non-cancelable AlertDialog with Yes and No buttons. Any exception is logged,
        /// and the dialog field is returned, which is null if creation failed before the builder
        /// created it.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                AlertDialog.Builder builder = new AlertDialog.Builder(base.Activity);
                builder.SetCancelable(false);
                LayoutInflater inflater = base.Activity.LayoutInflater;
                dialog = builder.Create();
                dialog.SetTitle("Confirmation");
                dialog.SetMessage("Would you like to stop this appointment?");
                dialog.SetButton("Yes", delegate (object senderAlert, DialogClickEventArgs args)  // Yes button implementation
                {

                    dialog.Dismiss();
                    // Dismisses first, then asks the appointment fragment to stop the appointment.
                    appointmentFrag.stopAppointment();
                });

                // The No handler is empty; the AlertDialog closes itself when any of its buttons
                // is pressed.
                dialog.SetButton2("No", delegate (object senderAlert, DialogClickEventArgs args)  // No button implementation
                {

                });
            }
            catch (Exception ex)
            {
                CARD.Skillsbook.Core.Log.WriteLine("TempDialog:: OnCreateDialog", ex, true);
            }

            return dialog;
        }

        /// <summary>
        /// Adds nothing to the base dismissal behaviour.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
        }
    }
}
