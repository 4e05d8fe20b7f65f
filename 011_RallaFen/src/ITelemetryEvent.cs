using System;
using System.Collections.Generic;

namespace RallaFen
{
    /// <summary>
    /// Interface for Telemetry Events
    /// </summary>
    public interface ITelemetryEvent
    {
        /// <summary>
        /// Gets the list of parameters that are sent to GA
        /// </summary>
        Dictionary<string, string> GetParameters();

        /// <returns>Name of the telemetry event</returns>
        string GetName();

        /// <param name="name">Name of the telemetry event</param>
        void SetName(string name);

        /// <summary>
        /// Setter for telemetry parameters
        /// </summary>
        /// <param name="key">Parameter key</param>
        /// <param name="value">Parameter value</param>
        void SetParameter(string key, string value);

        /// <summary>
        /// Getter for telemetry parameters
        /// </summary>
        /// <param name="key">Parameter key</param>
        /// <param name="value">Parameter value</param>
        /// <returns>true if the parameter exists, false otherwise</returns>
        bool GetParameter(string key, ref string value);

        /// <summary>
        /// Gets the registered engagement time
        /// </summary>
        /// <param name="date">Engagement time</param>
        /// <returns>true if the engagement time is set, false otherwise</returns>
        bool GetEngagementTime(out DateTime date);

        /// <summary>
        /// Sets the engagement time of this event
        /// </summary>
        void SetEngagementTime(DateTime date);

        /// <summary>
        /// Returns the thread id
        /// </summary>
        long GetThreadId();

        /// <summary>
        /// Returns true if the event is an ongoing event
        /// </summary>
        bool IsOngoingEvent(out string commandName);

        /// <summary>
        /// Returns true if the event is an end event
        /// </summary>
        bool IsEndEvent(out string commandName);

        /// <summary>
        /// Returns true if the event is a launch event;
        /// </summary>
        /// <returns>true if the event is a launch event</returns>
        bool IsLaunchAppEvent();
    }

    /// <summary>
    /// Defines all the keys used 
    /// </summary>
    public static class TelemetryKeys
    {
        /// <summary>
        /// Launch GA4 event key
        /// </summary>
        public const string LaunchApp = "launch_app";

        /// <summary>
        /// Run command GA4 event
        /// </summary>
        public const string RunCommand = "run_cmd";

        /// <summary>
        /// Measure time GA4 event
        /// </summary>
        public const string MeasureTime = "measure_time";

        /// <summary>
        /// Activate license GA4 event
        /// </summary>
        public const string ActivateLicense = "activate_license";

        /// <summary>
        /// Return license GA4 event
        /// </summary>
        public const string ReturnLicense = "return_license";

        /// <summary>
        /// Borrow license GA4 event
        /// </summary>
        public const string BorrowLicense = "borrow_license";

        /// <summary>
        /// Activate trial GA4 event
        /// </summary>
        public const string ActivateTrial = "activate_trial";

        /// <summary>
        /// Named user login GA4 event
        /// </summary>
        public const string NamedUserLogin = "named_user_login";

        /// <summary>
        /// Named user logoff GA4 event
        /// </summary>
        public const string NamedUserLogoff = "named_user_logoff";

        /// <summary>
        /// Application name GA4 event
        /// </summary>
        public const string ApplicationNameProperty = "application_name";

        /// <summary>
        /// Application version GA4 event
        /// </summary>
        public const string ApplicationVersionProperty = "application_version";

        public const string TypeProperty = "type";

        public const string ModuleProperty = "module";

        public const string UmnProperty = "umn";

        public const string LanguageProperty = "language";

        /// <summary>
        /// Name of the engagement-time parameter; HandleCommandEvents itself goes through
        /// GetEngagementTime and SetEngagementTime.
        /// </summary>
        public const string EngagementTimeProperty = "engagement_time";

        public const string SerialNumberProperty = "serial_number";

        public const string ActivationIdProperty = "activation_id";

        /// <summary>
        /// When formatted, values under this key lose a trailing "_command".
        /// </summary>
        public const string CommandNameProperty = "cmd_name";

        public const string MeasureTimeNameProperty = "measure_time_name";

        /// <summary>
        /// Added to end events: the elapsed milliseconds since the matching ongoing event.
        /// </summary>
        public const string ExecutionTimeProperty = "execution_time";

        /// <summary>
        /// Added per event from the process-wide session id unless the event already sets it.
        /// </summary>
        public const string SessionIdPropertyName = "session_id";

        public const string CountryPropertyName = "country";

        public const string OperatingSystemPropertyName = "operating_system";

        /// <summary>
        /// param1 to param3 values are converted to snake_case before sending, like cmd_name and
        /// measure_time_name.
        /// </summary>
        public const string Param1PropertyName = "param1";

        public const string Param2PropertyName = "param2";

        public const string Param3PropertyName = "param3";

        /// <summary>
        /// Trial Id GA4 event
        /// </summary>
        public const string TrialId = "trial_id";
    }
}
