/*
 * View model for the trial security-code step, with six single-character properties that feed one
 * combined code, plus flags, counters and localized texts for resending and lockout. Every digit
 * setter calls UpdateFullVerificationCode, which joins the six values into TrialVerificationCode.
 * IsCodeEntered is recomputed from that code whenever it is read. ResendCount, FailedAttempts and
 * the countdown values are only stored and announced here, and nothing in this class assigns the
 * two public DispatcherTimer fields or codeExpirationTime. The Str* properties look up their texts
 * through the LicenseWizardData given to the constructor, passing an English default.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace resourcesGui.WelvidexLicenseWizard
{
    public class TrialValidationData : DataContextBase
    {
        /// <summary>
        /// Each digit setter stores the value, announces it, then rebuilds the combined code, so
        /// TrialVerificationCode is current after any single box changes; the five setters below
        /// follow the same pattern.
        /// </summary>
        public string CodeDigit1
        {
            get { return codeDigit1; }
            set
            {
                codeDigit1 = value;
                FirePropertyChanged("CodeDigit1");
                UpdateFullVerificationCode();
            }
        }
        public string CodeDigit2
        {
            get { return codeDigit2; }
            set
            {
                codeDigit2 = value;
                FirePropertyChanged("CodeDigit2");
                UpdateFullVerificationCode();
            }
        }
        public string CodeDigit3
        {
            get { return codeDigit3; }
            set
            {
                codeDigit3 = value;
                FirePropertyChanged("CodeDigit3");
                UpdateFullVerificationCode();

            }
        }
        public string CodeDigit4
        {
            get { return codeDigit4; }
            set
            {
                codeDigit4 = value;
                FirePropertyChanged("CodeDigit4");
                UpdateFullVerificationCode();
            }
        }
        public string CodeDigit5
        {
            get { return codeDigit5; }
            set
            {
                codeDigit5 = value;
                FirePropertyChanged("CodeDigit5");
                UpdateFullVerificationCode();
            }
        }
        public string CodeDigit6
        {
            get { return codeDigit6; }
            set
            {
                codeDigit6 = value;
                FirePropertyChanged("CodeDigit6");
                UpdateFullVerificationCode();
            }
        }
        /// <summary>
        /// Only stored and announced; nothing in this class increments it or starts the lockout.
        /// </summary>
        public int FailedAttempts
        {
            get { return failedAttempts; }
            set 
            { 
                failedAttempts = value;
                FirePropertyChanged("FailedAttempts");

            }
        }
        /// <summary>
        /// A value of 3 or more wraps the counter back to 0 and turns on ShowVerifyEmailMessage;
        /// for example, going from 2 to 3 stores 0 and shows the message. Nothing in this class
        /// sets that flag back to false.
        /// </summary>
        public int ResendCount
        {
            get { return resendCount; }
            set
            {
                if (value >= 3)
                {
                    resendCount = 0;
                    ShowVerifyEmailMessage = true;
                }
                else
                {
                    resendCount = value;
                }
                FirePropertyChanged("ResendCount");
            }
        }
        public bool ShowVerifyEmailMessage
        {
            get
            {
                return showVerifyEmailMessage;
            }
            set
            {
                showVerifyEmailMessage = value;
                FirePropertyChanged("ShowVerifyEmailMessage");
            }
        }
        public bool IsInputEnabled
        {
            get { return isInputEnabled; }
            set
            {
                isInputEnabled = value;
                FirePropertyChanged("IsInputEnabled");
            }
        }
        /// <summary>
        /// While true, IsCodeEntered reports false whatever code has been typed.
        /// </summary>
        public bool IsFailedAttemptsCountdownActive
        {
            get { return isFailedAttemptsCountdownActive; }
            set
            {
                isFailedAttemptsCountdownActive = value;
                FirePropertyChanged("IsFailedAttemptsCountdownActive");
            }
        }
        /// <summary>
        /// Display text for the lockout countdown, starting at "05:00"; nothing in this class
        /// updates it.
        /// </summary>
        public string FailedAttemptsCountdownTime
        {
            get { return failedAttemptsCountdownTime; }
            set
            {
                failedAttemptsCountdownTime = value;
                FirePropertyChanged("FailedAttemptsCountdownTime");
            }
        }
        public string NoCode
        {
            get { return noCode; }
            set
            {
                noCode = value;
                FirePropertyChanged("NoCode");
            }
        }
        public bool CanResendCode
        {
            get { return canResendCode; }
            set
            {
                canResendCode = value;
                FirePropertyChanged("CanResendCode");
            }
        }
        /// <summary>
        /// Null becomes empty and surrounding whitespace is trimmed before storing, so " 123456 "
        /// is kept as "123456". IsCodeEntered is announced too because it derives from this value.
        /// </summary>
        public string TrialVerificationCode
        {
            get { return trialVerificationCode; }
            set
            {
                trialVerificationCode = value?.Trim()  ?? string.Empty; 
                FirePropertiesChanged("TrialVerificationCode", "IsCodeEntered");
            }
        }
        /// <summary>
        /// Starts at 30; nothing in this class counts it down.
        /// </summary>
        public int RemainingSeconds
        {
            get { return remainingSeconds; }
            set 
            { 
                remainingSeconds = value;
                FirePropertyChanged("RemainingSeconds");

            }
        }
        /// <summary>
        /// Starts at 15 and is only stored; IsTrialCodeExpired reads codeExpirationTime, not this
        /// value.
        /// </summary>
        public int CodeExpirationMinutes
        {
            get { return codeExpirationMinutes; }
            set
            {
                codeExpirationMinutes = value;
                FirePropertyChanged("CodeExpirationMinutes");
            }
        }
        public bool IsCodeSent
        {
            get { return isCodeSent; }
            set
            {
                isCodeSent = value;
                FirePropertyChanged("IsCodeSent");
            }
        }
        public TimeSpan FailedAttemptsRemainingTime
        {
            get { return failedAttemptsRemainingTime; }
            set
            {
                failedAttemptsRemainingTime = value;
                FirePropertyChanged("FailedAttemptsRemainingTime");
            }
        }
        /// <summary>
        /// True only for a code of exactly six characters while no lockout countdown is active; for
        /// example "12345" with the sixth box empty gives false. Each read also caches the result
        /// in isCodeEntered.
        /// </summary>
        public bool IsCodeEntered
        {
            get
            {
                isCodeEntered = !string.IsNullOrEmpty(TrialVerificationCode) 
                    && TrialVerificationCode.Length == 6
                    && !IsFailedAttemptsCountdownActive;

                return isCodeEntered;
            }
        }
        /// <summary>
        /// False until IsCodeSent is true, and afterwards true once the local clock passes
        /// codeExpirationTime. It is computed on every read and this class never raises a change
        /// notice for it.
        /// </summary>
        public bool IsTrialCodeExpired
        {
            get
            {
                return isCodeSent && DateTime.Now > codeExpirationTime;
            }
        }
        /// <summary>
        /// Backing fields start empty rather than null, so the combined code and the length check
        /// in IsCodeEntered work before any input.
        /// </summary>
        private string codeDigit1 = string.Empty;
        private string codeDigit2 = string.Empty;
        private string codeDigit3 = string.Empty;
        private string codeDigit4 = string.Empty;
        private string codeDigit5 = string.Empty;
        private string codeDigit6 = string.Empty;
        private string trialVerificationCode = string.Empty;
        private string noCode = string.Empty;
        /// <summary>
        /// Initial values for the countdown text, the resend wait and the expiry minutes; nothing
        /// in this class changes them on its own.
        /// </summary>
        private string failedAttemptsCountdownTime = "05:00";
        private int remainingSeconds = 30;
        private int codeExpirationMinutes = 15;
        private bool isInputEnabled = true;

        /// <summary>
        /// Source of the localized strings; when it is null every Str* property returns null.
        /// </summary>
        private LicenseWizardData licenseWizardData;
        private int failedAttempts = 0;
        private int resendCount = 0;
        private bool canResendCode = false;
        private bool isFailedAttemptsCountdownActive = false;
        private bool isCodeSent = false;
        private bool isCodeEntered = false;
        private bool showVerifyEmailMessage = false;

        /// <summary>
        /// These timers and the expiry time are neither created nor assigned in this class, so code
        /// that uses them must set them up first.
        /// </summary>
        public DispatcherTimer resendCodeTimer;
        public DispatcherTimer failedAttemtpsTimer;
        public DateTime codeExpirationTime;
        private TimeSpan failedAttemptsRemainingTime;

        /// <summary>
        /// Each Str* property passes its id and an English default text to Translate on every read;
        /// the results are not cached.
        /// </summary>
        public string StrTooManyFailedAttempts
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.TooManyFailedAttempts,
            "Too many failed attempts. Please wait 5 minutes before trying again."); }
        }
        public string StrTrialEvaluationFailed
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.TrialEvaluationFailed, "Something went wrong, please verify your data and try again."); }
        }
        public string StrIncorrectTrialVerificationCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.IncorrectCode, "Incorrect code. Please check and try again."); }
        }
        public string StrExpiredCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.ExpiredCode, "This code has expired. Please request a new one."); }
        }
        public string StrTrialCodeVerificationForm
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.CodeVerificationForm, "Security Code Verification"); }
        }
        public string StrResendTheCodeIn
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.ResendCodeIn, "Didn't receive code? Resend the code in"); }
        }
        public string StrResendTheCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.ResendCode, "Didn't receive code? Resend the code"); }
        }
        public string StrEnterSecurityCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.EnterSecurityCode, "Enter Security Code"); }
        }
        public string StrFailedAttemptsRetry
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.FailedAttempts, "Try again in"); }
        }
        public string StrResendCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.JustResendCode, "Resend Code"); }
        }
        public string StrEnterCode
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.PleaseEnterCode, "Please enter the code below to activate your trial. If you don't see the email,"); }
        }
        public string StrCheckSpamFolder
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.CheckSpamFolder, "check your spam folder."); }
        }
        public string StrVerifyEmail
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.VerifyEmail, "If you still haven't received the code, you can go back and verify your email address."); }
        }
        public string StrPaste
        {
            get { return licenseWizardData?.Translate(TranslatableStringIds.Paste, "Paste"); }
        }

        /// <summary>
        /// Only stores the wizard data; all other state comes from the field initializers.
        /// </summary>
        public TrialValidationData(LicenseWizardData licenseWizardData)
        {
            this.licenseWizardData = licenseWizardData;
        }

        /// <summary>
        /// Treats null digits as empty and joins them in order, so an empty box shortens the code
        /// instead of leaving a gap: "1","2","","4","5","6" yields "12456", five characters, and
        /// IsCodeEntered stays false.
        /// </summary>
        private void UpdateFullVerificationCode()
        {
            string digit1 = CodeDigit1 ?? string.Empty;
            string digit2 = CodeDigit2 ?? string.Empty;
            string digit3 = CodeDigit3 ?? string.Empty;
            string digit4 = CodeDigit4 ?? string.Empty;
            string digit5 = CodeDigit5 ?? string.Empty;
            string digit6 = CodeDigit6 ?? string.Empty;

            // Going through the setter trims the result and already raises TrialVerificationCode
            // and IsCodeEntered; the two calls below raise them once more.
            TrialVerificationCode = digit1 + digit2 + digit3 + digit4 + digit5 + digit6;

            // Ensure UI and properties relying on TrialVerificationCode are updated
            FirePropertyChanged("TrialVerificationCode");
            FirePropertyChanged("IsCodeEntered");
        }

        /// <summary>
        /// Clearing through the setters makes each one rebuild the combined code, so the full code
        /// shrinks step by step and ends empty; the explicit notices and the final rebuild below
        /// repeat what the setters already did.
        /// </summary>
        public void ResetAllDigits()
        {
            CodeDigit1 = string.Empty;
            CodeDigit2 = string.Empty;
            CodeDigit3 = string.Empty;
            CodeDigit4 = string.Empty;
            CodeDigit5 = string.Empty;
            CodeDigit6 = string.Empty;

            // Force UI update
            FirePropertyChanged("CodeDigit1");
            FirePropertyChanged("CodeDigit2");
            FirePropertyChanged("CodeDigit3");
            FirePropertyChanged("CodeDigit4");
            FirePropertyChanged("CodeDigit5");
            FirePropertyChanged("CodeDigit6");

            // Update full verification code
            UpdateFullVerificationCode();
        }
    }
}
