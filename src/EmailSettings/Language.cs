/*
 * The program's texts. Every form reads its labels and messages from these fields; the
 * constructor picks the language (English here), and LNG_Language names it.
 */
namespace EmailSettings
{
    /// <summary>
    /// Every text is a public static field that is not readonly. One copy is shared by the whole
    /// program, and any code can overwrite it, so a form that reads a field after such an
    /// assignment shows the new text. The class holds no instance state, so creating an instance
    /// matters only for what its constructor writes into these static fields.
    /// </summary>
    public class Language
    {
        public static string LNG_ADD = "Add";
        public static string LNG_About = "About";
        /// <summary>
        /// Texts that begin with a space, as here and in the average, maximum, minimum, unit,
        /// failed, succeeded, calibration and export texts, carry their own separator. They read
        /// correctly only when joined after another word, so "Temperature" + LNG_AlarmLowerLimit
        /// gives "Temperature alarm lower limit".
        /// </summary>
        public static string LNG_AlarmLowerLimit = " alarm lower limit";
        public static string LNG_AlarmUpperLimit = " alarm upper limit";
        public static string LNG_Attachment = "Attachment";
        public static string LNG_AutoSet = "Upload automatically when a logger is plugged in";
        public static string LNG_AutoSetError = "Saving the auto upload setting failed";
        public static string LNG_Average = " average";
        public static string LNG_BackPrompt = "Restoring replaces the current database. Continue?";
        public static string LNG_Backup = "Backup";
        public static string LNG_BeginTime = "Start time";
        public static string LNG_ClockSuccess = "The logger's clock is set";
        public static string LNG_ConncetionFaild = "Connection failed";
        public static string LNG_Connect = "Connect";
        public static string LNG_ConnectDLFirst = "Please connect the data logger first";
        public static string LNG_CurveGraph = "Curve";
        public static string LNG_DataDelete = "Delete data";
        public static string LNG_DataSum = "Readings";
        public static string LNG_DataTable = "Data table";
        public static string LNG_DateFormat = "Date format";
        public static string LNG_DateFormatErr = "The date or time format is not valid";
        public static string LNG_DateSetError = "Saving the date format failed";
        public static string LNG_DateType = "Date format";
        public static string LNG_Default = "Default";
        public static string LNG_Define = "Custom";
        public static string LNG_DelayTime = "Start delay (h)";
        public static string LNG_Delete = "Delete";
        public static string LNG_DeleteSure = "Delete the selected items?";
        public static string LNG_EAddressError = "The e-mail address is not valid";
        public static string LNG_EmailFailed = "Sending the e-mail failed";
        public static string LNG_EmailParameterSet = "E-mail settings";
        public static string LNG_EmailPrompt = "Recipient's e-mail address:";
        public static string LNG_EmailSending = "An e-mail is being sent, please wait";
        /// <summary>
        /// The part in parentheses repeats the text of LNG_SystemSet. If that menu text is
        /// reworded, this message needs the same change, or it will point to a name the user cannot
        /// find.
        /// </summary>
        public static string LNG_EmailSetError = "The e-mail settings are incomplete (System set)";
        public static string LNG_EmailSuccess = "The e-mail was sent";
        public static string LNG_EndTime = "End time";
        public static string LNG_Exit = "Exit";
        public static string LNG_ExitSaveWarm = "Exit the program?";
        public static string LNG_ExportData = "Export data";
        public static string LNG_ExportError = " export failed";
        public static string LNG_Fail = " failed";
        public static string LNG_Fiel = "File";
        public static string LNG_Help = "Help";
        public static string LNG_HelpTopic = "Help";
        public static string LNG_HistoricalRecord = "Historical records";
        public static string LNG_Humidity = "Humidity";
        public static string LNG_IDSetFailed = "Setting the device number failed";
        public static string LNG_IDSetSuccess = "The device number is set";
        public static string LNG_InconsistentTime = "The logger's clock differs from the computer's. Set it now?";
        public static string LNG_InformationSuccess = "The user information is set";
        public static string LNG_Interval = "Interval";
        /// <summary>
        /// The initializer sets "EN" before any instance exists, so the field already holds this
        /// value even if the constructor never runs.
        /// </summary>
        public static string LNG_Language = "EN";
        public static string LNG_LoggerNameH = " temperature/humidity data logger";
        public static string LNG_LoggerNameT = " temperature data logger";
        /// <summary>
        /// The count 3 is part of the text itself, and nothing in this class ties it to a value the
        /// program checks. Changing the allowed number of recipients means editing this message by
        /// hand.
        /// </summary>
        public static string LNG_MaximumAddress = "At most 3 recipients can be checked";
        public static string LNG_MaximumC = " maximum";
        public static string LNG_MinimumC = " minimum";
        public static string LNG_Model = "Model";
        public static string LNG_NoData = "The logger holds no readings";
        public static string LNG_NoFind = "No data logger found";
        public static string LNG_NoHistoricalData = "No historical records";
        public static string LNG_NoRecipient = "No recipient is checked";
        public static string LNG_NotStarted = "The logger has not started recording";
        public static string LNG_NullData = "No data";
        public static string LNG_Number = "Number";
        public static string LNG_OpenDateError = "The database cannot be opened";
        public static string LNG_ParameterMiss = "SMTP server, sender and password are required";
        public static string LNG_ParameterSet = "Parameter set";
        public static string LNG_Password = "Password";
        public static string LNG_PasswordError = "The passwords do not match";
        public static string LNG_Print = "Print";
        public static string LNG_Prompts = "Prompt";
        public static string LNG_ReEnter = "Re-enter";
        public static string LNG_ReceiverAddress = "Recipients";
        public static string LNG_Rename = "That address is already listed";
        public static string LNG_Return = "Restore";
        public static string LNG_SExcel = "Excel";
        public static string LNG_SMTP = "SMTP server";
        public static string LNG_SPdf = "PDF";
        public static string LNG_SText = "Txt";
        public static string LNG_SWord = "Word";
        /// <summary>
        /// LNG_Save, LNG_SaveE and LNG_SaveToDB hold the same word in English but are separate
        /// fields. A translation can therefore word each place differently, and merging them into
        /// one field would lose that choice.
        /// </summary>
        public static string LNG_Save = "Save";
        public static string LNG_SaveE = "Save";
        public static string LNG_SaveError = "Saving failed";
        public static string LNG_SaveSuccess = "Saved";
        public static string LNG_SaveToDB = "Save";
        public static string LNG_Select = "Add to subject";
        public static string LNG_SelfSynchronizingClock = "Synchronize the logger's clock automatically";
        public static string LNG_SendAddressNull = "The sender's address is empty";
        public static string LNG_SendE = "Email";
        public static string LNG_SendEmail = "Sender";
        public static string LNG_SendEmailSure = "Send the data by e-mail?";
        public static string LNG_SetParameterFailed = "Setting the parameters failed";
        public static string LNG_SetParameterSuccessful = "The parameters are set";
        public static string LNG_SetUserFailed = "Setting the user information failed";
        public static string LNG_Setting = "Setting";
        public static string LNG_SmtpNull = "The SMTP server is empty";
        public static string LNG_Stop = "Stop";
        public static string LNG_StopFailed = "Stopping the logger failed";
        public static string LNG_StopRecording = "Stop recording";
        public static string LNG_StopSuccess = "The logger has stopped recording";
        public static string LNG_Stopped = "The logger has already stopped";
        public static string LNG_Success = " succeeded";
        public static string LNG_Synchronous = "Saving the clock setting failed";
        public static string LNG_SystemSet = "System set";
        public static string LNG_TemUnit = "Temperature unit";
        public static string LNG_Temperature = "Temperature";
        public static string LNG_Test = "Test";
        public static string LNG_Time = "Time";
        public static string LNG_TimeFormat = "Time format";
        public static string LNG_Tool = "Tool";
        public static string LNG_Topic = "Subject";
        public static string LNG_Unit = " unit";
        public static string LNG_UpLoadError = "Download error";
        public static string LNG_UploadData = "Download";
        public static string LNG_UploadFaild = "Download failed";
        /// <summary>
        /// The trailing space lets a value be appended directly: "Downloading " + "50%" gives
        /// "Downloading 50%". Without the space, the two run together.
        /// </summary>
        public static string LNG_UploadingData = "Downloading ";
        public static string LNG_UserInformation = "User information";

        public static string LNG_Records = "Saved records";
        public static string LNG_Summary = "Summary";

        // FrmParameter
        public static string LNG_Alarm = "Alarm";
        public static string LNG_Calibration = " calibration";
        public static string LNG_Clock = "Logger clock";
        public static string LNG_Off = "Off";
        public static string LNG_On = "On";
        /// <summary>
        /// This is a composite format string for string.Format and needs three arguments. For
        /// example, string.Format(LNG_OutOfRange, LNG_Interval, 1, 255) yields "Interval must be
        /// from 1 to 255". Passing fewer than three arguments makes string.Format throw a
        /// FormatException, and any translation must keep all three placeholders.
        /// </summary>
        public static string LNG_OutOfRange = "{0} must be from {1} to {2}";
        public static string LNG_Recording = "Recording";
        public static string LNG_Set = "Set";
        public static string LNG_StationNumber = "Station number";
        public static string LNG_Status = "Status";
        public static string LNG_StopButton = "Stop button";
        public static string LNG_SyncClock = "Set to PC time";
        /// <summary>
        /// The text starts with a space, so it reads as a suffix after a number: "3" + LNG_Times
        /// gives "3 times".
        /// </summary>
        public static string LNG_Times = " times";
        public static string LNG_Tone = "Tone";
        /// <summary>
        /// This format string takes two arguments, and the limit is stated in bytes, not
        /// characters. For example, string.Format(LNG_TooLong, LNG_Password, 16) gives "Password
        /// takes at most 16 bytes". A translation must keep both placeholders, or string.Format
        /// throws or drops a value.
        /// </summary>
        public static string LNG_TooLong = "{0} takes at most {1} bytes";
        public static string LNG_Waiting = "Waiting for a delayed start";

        /// <summary>
        /// Each new instance writes "EN" again, so it restores the name even if other code changed
        /// the static field in between. Because the field is shared, the most recent write decides
        /// what every reader sees.
        /// </summary>
        public Language()
        {
            LNG_Language = "EN";
        }
    }
}
