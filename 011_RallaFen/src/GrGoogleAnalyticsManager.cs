/*
 * Queues telemetry events and posts each one to GA4 from a single background worker thread.
 * PostEvent(s) only queue; SendEvent(s) also call Work, which wakes the idle worker or starts it.
 * The queue is guarded by eventsMutex and the working flag by isWorkingMutex. The worker takes one
 * event at a time and holds back ongoing command events until their end event arrives, so it can
 * add the execution time. It then adds serials, builds a GA4Events payload with session, country,
 * OS and trial fields, serializes it with a small reflection-based JSON writer and posts it
 * synchronously. When the queue drains, the worker clears isWorking and waits on an auto-reset
 * handle that Work signals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Linq;
using System.Reflection;
using System.Net.Sockets;

namespace RallaFen
{
    public class GrGoogleAnalyticsManager : IDisposable
    {
        // Shared by all instances because it works per app (not per session)
        static readonly Guid sessionId = Guid.NewGuid();
        /// <summary>
        /// Computed once per process when the type initializes, then reused for every launch event.
        /// </summary>
        static readonly string windowsVersion = GetWindowsVersion();

        /// <summary>
        /// The collection endpoint and the hosts the connectivity check pings: settings, so that a
        /// run or a test can point them at this machine.
        /// </summary>
        public static string CollectAddress { get; set; } = "https://www.google-analytics.com/mp/collect";
        public static string[] ConnectivityHosts { get; set; } = { "8.8.8.8", "www.google.com" };

        /// <summary>
        /// GA4 limits: GetGa4EventByTelemetryEvent cuts event names and parameter keys to 40
        /// characters and values to 100 without raising any error.
        /// </summary>
        public const int MaxEventNameLength = 40;
        public const int MaxParameterKeyLength = 40;
        public const int MaxParameterValueLength = 100;

        #region properties
        /// <summary>
        /// The name of the application.
        /// </summary>
        public string ApplicationName { get { return applicationName; } }

        /// <summary>
        /// The display name of the application (same as <see cref="ApplicationName"/> unless given)
        /// </summary>
        public string ApplicationDisplayName { get { return applicationDisplayName; } }

        /// <summary>
        /// The version of the application.
        /// </summary>
        public string ApplicationVersion { get { return applicationVersion; } }

        /// <summary>
        /// Identifier sent as the GA client id
        /// </summary>
        public string UMN { get { return umn; } }

        /// <summary>
        /// Measurement Id
        /// </summary>
        public string MeasurementId { get { return measurementId; } }

        /// <summary>
        /// Id of the user
        /// </summary>
        public string UserId { get { return userId; } }

        /// <summary>
        /// Detect if GrGoogleAnalyticsManager is working or stopped.
        /// </summary>
        public bool IsWorking { get { return isWorking; } }

        /// <summary>
        /// Gets or sets the events list and starts the manager if not yet started.
        /// </summary>
        public Queue<ITelemetryEvent> Events
        {
            // Returns the live queue, not a copy; the lock covers only reading the field, so later
            // use of the returned queue is outside eventsMutex.
            get
            {
                lock (eventsMutex)
                {
                    return events;
                }
            }
            // Replaces the whole queue, so anything the worker has not yet taken from the old
            // queue is no longer seen by it; Work then wakes or starts the worker if enabled.
            set
            {
                lock (eventsMutex)
                {
                    events = value;
                }

                // Try to work. There will be no effect if it is already working.
                Work();
            }
        }

        /// <summary>
        /// Get the thread that runs post message method, while <see cref="Events"/> is not empty.
        /// </summary>
        public Thread Thread { get { return thread; } }

        /// <summary>
        /// Returns true if the application is internaly used 
        /// </summary>
        public bool InternalUse { get { return internalUse; } }

        /// <summary>
        /// Gets or sets all serials, separated by ";"
        /// </summary>
        public string AllSerials
        {
            get { return allSerials; }
            set { allSerials = value; }
        }

        /// <summary>
        /// Gets or sets trial 
        /// </summary>
        public bool Trial
        {
            get { return trial; }
            set { trial = value; }
        }

        /// <summary>
        /// Gets of sets flag to enable ga4 events logging
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            // Only a false-to-true change calls Work, which sends whatever was queued while
            // enabled. Setting false does not stop a running worker, but Send then answers
            // RequestTimeout without posting, so the events it dequeues are dropped.
            set 
            {
                if (enabled == value)
                {
                    return;
                }

                enabled = value;

                if (enabled)
                {
                    Work();
                }
            }
        }

        public string DemoASRPath
        {
            get { return demoASRPath; }
            // Re-reads trialId from the registry using the new path. The constructor reads it
            // while this path is still empty, so trial_id can only be sent after this is set and
            // Trial is true.
            set
            {
                demoASRPath = value;
                trialId = GetTrialId();
            }
        }
        #endregion

        /// <summary>
        /// Uses the application name as the display name too.
        /// </summary>
        public GrGoogleAnalyticsManager(string measurementId, string apiSecretKey, string applicationName, string applicationVersion, bool internalUse, string umn)
            : this(measurementId, apiSecretKey, applicationName, applicationName, applicationVersion, internalUse, umn)
        {		
		}  

        public GrGoogleAnalyticsManager(
            string measurementId, 
            string apiSecretKey, 
            string applicationName, 
            string applicationDisplayName, 
            string applicationVersion, 
            bool internalUse, 
            string umn)
        {
            // Init event manager and cliend id
            this.applicationName = applicationName;
            this.applicationDisplayName = applicationDisplayName;
            this.applicationVersion = applicationVersion;
            this.umn = umn;
            // Must run before anything sends, because it creates httpClient and builds the collect
            // URL.
            Init(measurementId, apiSecretKey, internalUse);

            // Build user id ( "Windows user name"@"umn" )
            string winUserName = Environment.UserName;
            // For example, Windows user "u1" and umn "X" give "u1@X"; a blank user name gives just
            // "X". This is sent as user_id, while umn is the client_id.
            this.userId = (string.IsNullOrWhiteSpace(winUserName) ? (string.Empty) : (winUserName + "@")) + umn;

            // Ping checks are synchronous, up to 2 s each, so construction can block for about 4 s
            // when offline. Sends are still attempted when the check fails, and a successful post
            // sets the flag again.
            internetActive = CheckInternetConnectivity();
            // Overrides the field's default of true with the per-user registry setting.
            enabled = CheckIfStatisticsAreAllowed();

            trialId = GetTrialId();
        }

        private string measurementId = string.Empty;
        private string apiSecretKey = string.Empty;
        private string gaCollectUrl = string.Empty;
        private readonly string umn = string.Empty;
        private readonly string userId = string.Empty;

        private string applicationName = string.Empty;
        private string applicationDisplayName = string.Empty;
        private string applicationVersion = string.Empty;
        private string allSerials = string.Empty;
        private string trialId = string.Empty;
        private string demoASRPath = string.Empty;

        /// <summary>
        /// FIFO shared by callers and the worker; every access in this class goes through
        /// eventsMutex.
        /// </summary>
        private Queue<ITelemetryEvent> events = new Queue<ITelemetryEvent>();

        private object eventsMutex = new object();
        private object isWorkingMutex = new object();
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne and then resets. A Set made while the
        /// worker is busy stays pending instead of being lost.
        /// </summary>
        private EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Ongoing command events waiting for their end event. Only HandleCommandEvents reads or
        /// changes this list, and only the worker loop calls it.
        /// </summary>
        private List<ITelemetryEvent> currentlyRunningCommands = new List<ITelemetryEvent>();

        private bool internetActive = true;

        /// <summary>
        /// Initialize GA4 Manager
        /// </summary>
        public void Init(string measurementId, string apiSecretKey, bool internalUse)
        {
            this.measurementId = measurementId;
            this.apiSecretKey = apiSecretKey;
            this.internalUse = internalUse;
            this.httpClient = new HttpClient();
            this.gaCollectUrl = CollectAddress + "?api_secret=" + apiSecretKey + "&measurement_id=" + measurementId;
        }

        /// <summary>
        /// Queues without calling Work. The event waits until a running worker reaches it or
        /// something calls Work: SendEvent(s), the Events setter, Enabled turning true, or Work
        /// itself. While disabled the event is dropped, not queued.
        /// </summary>
        public void PostEvent(ITelemetryEvent e)
        {
            if (!enabled)
            {
                return;
            }

            EnqueueEvent(e, false);
        }

        public void PostEvents(List<ITelemetryEvent> evs)
        {
            if (!enabled)
            {
                return;
            }

            EnqueueEvents(evs, false);
        }

        /// <summary>
        /// Queues and then calls Work, so the worker starts or wakes for this event.
        /// </summary>
        public void SendEvent(ITelemetryEvent e)
        {
            if (!enabled)
            {
                return;
            }

            EnqueueEvent(e, true);
        }

        public void SendEvents(List<ITelemetryEvent> evs)
        {
            if (!enabled)
            {
                return;
            }

            EnqueueEvents(evs, true);
        }

        private Thread thread;
        bool internalUse;
        bool trial;
        private bool isWorking;
        private bool enabled = true;

        private HttpClient httpClient;

        /// <summary>
        /// A null event is ignored, and the worker is not woken.
        /// </summary>
        private void EnqueueEvent(ITelemetryEvent e, bool send)
        {
            if (e != null)
            {
                EnqueueEvents(new List<ITelemetryEvent> { e }, send);
            }
        }

        /// <summary>
        /// A null or empty list returns before touching the queue. All items go in under one lock,
        /// so they stay together in list order. Null items are queued; the worker takes them but
        /// never sends them.
        /// </summary>
        private void EnqueueEvents(List<ITelemetryEvent> evs, bool send)
        {
            if (evs == null || evs.Count == 0)
            {
                return;
            }

            lock (eventsMutex) 
            { 
                foreach (var e in evs)
                {
                    events.Enqueue(e);
                }
            }

            // Try to work. There will be no effect if it is already working.
            if (send)
            {
                Work();
            }
        }

        /// <summary>
        /// Returns at once when disabled or already working. Otherwise it marks the manager as
        /// working, signals an idle worker and creates the thread only if none exists.
        /// </summary>
        public void Work()
        {
            if (!enabled)
            {
                return;
            }

            lock (isWorkingMutex)
            {
                if (isWorking)
                {
                    return;
                }

                // Set under the lock, so concurrent Work calls trigger at most one pass.
                isWorking = true;
            }

            // Releases a worker blocked in WaitOne. With no thread yet, the signal stays pending
            // until the first WaitOne takes it.
            handle.Set();

            // An existing thread is reused; the Set above resumes its outer loop.
            if (thread != null)
            {
                return;
            }

            thread = new Thread(() =>
            {
                try
                {
                    // Keeps the thread alive between batches; only an exception ends it.
                    while (true)
                    {
                        // One event per pass; the pass runs once even if the queue is already
                        // empty, with e left null.
                        while (isWorking)
                        {
                            ITelemetryEvent e = null;

                            lock (eventsMutex)
                            {
                                // Peek would be more efficient, but we need to hold the mutex during this.
                                if (events.Count > 0)
                                {
                                    e = events.Dequeue();
                                }
                                else
                                {
                                    e = null;
                                }
                            }

                            bool sendEvent = true;

                            //Handle the case for an end event 
                            if(e != null && !e.IsLaunchAppEvent())
                            {
                                HandleCommandEvents(e, out sendEvent);
                            }

                            // Runs after pairing, so an ongoing event stored for later also
                            // carries the serials; a null e is tolerated.
                            SetAllSerialsProperty(e);

                            if (sendEvent && e != null)
                            {
                                // Blocks the worker until the post finishes, so events go out one
                                // at a time in queue order. Send turns exceptions into BadRequest,
                                // so a network failure is only traced here and the event is not
                                // requeued.
                                var result = Send(e).Result;
                                
                                // Debugging
                                if (!result.IsSuccessStatusCode)
                                {
                                    Trace.WriteLine(Environment.NewLine + "Could not send telemetry event " + e.GetName());
                                }
                            }

                            // If we are out of events, quit the loop
                            lock (eventsMutex)
                            {
                                if (events.Count == 0)
                                {
                                    break;
                                }
                            }
                        }

                        // Cleared under the lock, so the next Work call sees an idle worker and
                        // signals the handle.
                        lock (isWorkingMutex)
                        {
                            isWorking = false;
                        }

                        // Sleeps until Work calls handle.Set.
                        handle.WaitOne();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception that escapes event handling ends the thread. The finally block
                    // clears thread and isWorking, so the next Work call builds a new thread.
                    Trace.WriteLine(Environment.NewLine + "GA4 exception thrown: " + ex.Message);
                    return;
                }
                finally
                {
                    thread = null;
                    isWorking = false;
                }
            });

            // IsBackground means this thread does not keep the process alive at exit.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Releases the HttpClient created by Init.
        /// </summary>
        public void Dispose()
        {
            httpClient?.Dispose();
        }

        private GA4Events GetGa4EventByTelemetryEvent(ITelemetryEvent telemetryEvent)
        {
            var ga4params = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> parameter in telemetryEvent.GetParameters())
            {
                // Keys are only cut to 40 characters; their case is kept.
                var correctedParameterName = FormatTelemetryText(parameter.Key, MaxParameterKeyLength, false);

                // Values are cut to 100 characters. For cmd_name, measure_time_name and param1 to
                // param3 they are also snake-cased and lowered. For cmd_name a trailing "_command"
                // is dropped too, so "OpenFileCommand" becomes "open_file".
                var correctedParameterValue = FormatTelemetryText(parameter.Value, MaxParameterValueLength, ShouldParameterValueBeFormatted(correctedParameterName), string.Equals(TelemetryKeys.CommandNameProperty, correctedParameterName) ? "_command" : null);

                // If two keys become equal after truncation, the first one wins.
                if (!ga4params.ContainsKey(correctedParameterName))
                {
                    ga4params.Add(correctedParameterName, correctedParameterValue);
                }
            }

            // Session, country, OS and trial fields are added only when the event did not already
            // supply them.
            if (!ga4params.ContainsKey(TelemetryKeys.SessionIdPropertyName))
            {
                ga4params.Add(TelemetryKeys.SessionIdPropertyName, sessionId.ToString());
            }

            if (!ga4params.ContainsKey(TelemetryKeys.CountryPropertyName))
            {
                // The fallback is the English name of the region for the current culture.
                var countryName = CountrySeeker.GetCountry(CountrySeeker.SYSGEOTYPE.GEO_ISO3) ?? RegionInfo.CurrentRegion.EnglishName;
                ga4params.Add(TelemetryKeys.CountryPropertyName, countryName);
            }

            // Only launch events carry the OS, and only when GetWindowsVersion recognized it.
            if (telemetryEvent.IsLaunchAppEvent() &&
                !ga4params.ContainsKey(TelemetryKeys.OperatingSystemPropertyName) &&
                !string.IsNullOrEmpty(windowsVersion))
            {
                ga4params.Add(TelemetryKeys.OperatingSystemPropertyName, windowsVersion);
            }

            // Needs Trial true and a non-empty trialId, which only a set DemoASRPath can produce.
            if (trial && !ga4params.ContainsKey(TelemetryKeys.TrialId) && !string.IsNullOrEmpty(trialId))
            {
                ga4params.Add(TelemetryKeys.TrialId, trialId);
            }

            var eventName = telemetryEvent.GetName();

            // Only truncated, not lowered or snake-cased; a 45-character name loses its last 5
            // characters.
            if(eventName.Length > MaxEventNameLength)
            {
                eventName = eventName.Substring(0, MaxEventNameLength);
            }

            // Each request carries exactly one event.
            return new GA4Events
            {
                Client_Id = umn,
                User_Id = userId,
                Events = new GA4Event[]
                {
                        new GA4Event
                        {
                            Name = eventName,
                            Params = ga4params
                        }
                }
            };
        }

        /// <summary>
        /// Public, so it can be called directly, skipping the queue, command pairing and serials.
        /// Null gives BadRequest, disabled gives RequestTimeout without a network call, and any
        /// failure gives BadRequest.
        /// </summary>
        public async Task<HttpResponseMessage> Send(ITelemetryEvent telemetryEvent)
        {
            if (telemetryEvent == null)
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }

            if (!enabled)
            {
                return await Task.FromResult(new HttpResponseMessage(HttpStatusCode.RequestTimeout));
            }

            try
            {
                var ga4Event = GetGa4EventByTelemetryEvent(telemetryEvent);

                var payload = SerializeJSON(ga4Event);

                var content = new StringContent(payload, Encoding.UTF8, "application/json");

                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context, which the worker needs because it blocks on .Result.
                var response = await httpClient.PostAsync(gaCollectUrl, content).ConfigureAwait(false);
                // Any HTTP response, even an error status, marks the network as reachable.
                internetActive = true;

                return response;
            }
            catch
            {
                return await Task.FromResult(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }
        }

        /// <summary>
        /// Handles an end event
        /// </summary>
        private void HandleCommandEvents(ITelemetryEvent telemetryEvent, out bool sendEvent)
        {
            sendEvent = true;

            if (telemetryEvent == null)
            {
                return;
            }

            string endCommandName;
            // An end event with an empty command name falls through to the ongoing check below.
            if (telemetryEvent.IsEndEvent(out endCommandName) && !string.IsNullOrEmpty(endCommandName))
            {
                long threadId = telemetryEvent.GetThreadId();

                // Get the engagement time at the end event
                DateTime endEngagementTime;
                if (telemetryEvent.GetEngagementTime(out endEngagementTime))
                {
                    // Find the corresponding ongoing event
                    foreach (ITelemetryEvent element in currentlyRunningCommands)
                    {
                        string ongoingCommandName = null;
                        // A match needs the same command name and the same thread id, so the same
                        // command on two threads pairs separately; the first match in insertion
                        // order is taken.
                        if (element.IsOngoingEvent(out ongoingCommandName) && string.Equals(ongoingCommandName, endCommandName) && threadId == element.GetThreadId())
                        {
                            // Compute execution time
                            DateTime ongoingEngagementTime;
                            if (element.GetEngagementTime(out ongoingEngagementTime))
                            {
                                // double.ToString uses the current culture, so a fractional value
                                // may use a comma as the decimal separator.
                                telemetryEvent.SetParameter(TelemetryKeys.ExecutionTimeProperty, (endEngagementTime - ongoingEngagementTime).TotalMilliseconds.ToString());
                                telemetryEvent.SetEngagementTime(ongoingEngagementTime);
                            }

                            // The break right after Remove ends the foreach before the changed
                            // list is enumerated again, which would throw.
                            currentlyRunningCommands.Remove(element);
                            break;
                        }
                    }
                }
            }
            else if (telemetryEvent.IsOngoingEvent(out endCommandName))
            {
                // Held back, not sent. An end event with no match, or without an engagement time,
                // is still sent but has no execution_time.
                currentlyRunningCommands.Add(telemetryEvent);
                sendEvent = false;
            }
        }

        private void SetAllSerialsProperty(ITelemetryEvent telemetryEvent)
        {
            // Only launch, ongoing and end events receive serial_number, and only when serials are
            // set.
            if (string.IsNullOrEmpty(allSerials) == false && telemetryEvent != null)
            {
                string endCommandName;
                string ongoingCommandName;
                if (telemetryEvent.IsLaunchAppEvent() || telemetryEvent.IsOngoingEvent(out ongoingCommandName) || telemetryEvent.IsEndEvent(out endCommandName))
                {
                    telemetryEvent.SetParameter(TelemetryKeys.SerialNumberProperty, allSerials);
                }
            }
        }
        /// <summary>
        /// Applies three steps in order: optional snake-casing, suffix removal, then truncation, so
        /// the limit applies to the final text. Null or empty text is returned unchanged.
        /// </summary>
        private static string FormatTelemetryText(string text, int maxLength, bool addUnderscoresAndLower, string suffixToRemove = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var newText = text;
            if (addUnderscoresAndLower)
            {
                var result = new List<char>();

                result.Add(text[0]);

                for (var i = 1; i < text.Length; i++)
                {
                    var prev = text[i - 1];
                    var cur = text[i];
                    if (char.IsUpper(cur))
                    {
                        // An underscore is added only at a lower-or-digit to upper boundary:
                        // "HTMLParser" becomes "htmlparser" and "Step2Run" becomes "step2_run".
                        if (char.IsLower(prev) || char.IsDigit(prev))
                        {
                            result.Add('_');
                        }
                    }

                    result.Add(cur);
                }

                newText = new string(result.ToArray()).ToLower();
            }

            // Checked after lowering, so "OpenCommand" becomes "open_command" and then "open".
            if (!string.IsNullOrEmpty(suffixToRemove) && newText.EndsWith(suffixToRemove))
            {
                newText = newText.Substring(0, newText.Length - suffixToRemove.Length);
            }

            if(newText.Length > maxLength)
            {
                newText = newText.Substring(0, maxLength);
            }

            return newText;
        }

        private static string EscapeJson(string text)
        {
            // Backslashes are doubled first, so the backslashes added before quotes are not
            // doubled again: a"b becomes a\"b. No other characters are escaped.
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Writes an object by reflection. Arrays are written recursively,
        /// Dictionary&lt;string,string&gt; becomes an object of string pairs, and any other
        /// property becomes a quoted ToString. Keys are lowercased property names, so Client_Id
        /// becomes "client_id". A null object, or one without public properties, gives an empty
        /// string.
        /// </summary>
        private static string SerializeJSON(object obj)
        {
            var properties = obj?.GetType()?.GetProperties();
            if (properties == null || !properties.Any())
            {
                 return string.Empty;
            }

            var str = "{";
            var first = true;
            foreach (var property in properties)
            {
                if (property is null || property.Name is null)
                {
                    continue;
                }
                    
                if (!first)
                {
                    str += ",";
                }

                str += "\"" + property.Name.ToLower() + "\":";

                if (property.PropertyType.IsArray)
                {
                    var val = property.GetValue(obj) as Array;
                    str += "[";
                    var inFirst = true;
                    foreach (var item in val)
                    {
                        if (!inFirst)
                        {
                            str += ",";
                        }

                        str += SerializeJSON(item);

                        inFirst = false;
                    }
                    str += "]";
                }
                else if (property.PropertyType == typeof(Dictionary<string,string>))
                {
                    var val = property.GetValue(obj) as Dictionary<string, string>;
                    str += "{";
                    var inFirst = true;
                    foreach (var item in val)
                    {
                        // Entries with a null key or value are left out, so a parameter whose
                        // value was null is not sent.
                        if (item.Key is null || item.Value is null)
                        {
                            continue;
                        }

                        if (!inFirst)
                        {
                            str += ",";
                        }

                        str += $"\"{EscapeJson(item.Key)}\":\"{EscapeJson(item.Value)}\"";

                        inFirst = false;
                    }
                    str += "}";
                }
                else
                {
                    // A null property becomes "", and every scalar is written as a JSON string.
                    var val = property.GetValue(obj)?.ToString() ?? string.Empty;
                    str += "\"" + EscapeJson(val) + "\"";
                }

                first = false;
            }
            str += "}";
            return str;
        }
        /// <summary>
        /// Lists the parameters whose values FormatTelemetryText snake-cases.
        /// </summary>
        private static bool ShouldParameterValueBeFormatted(string parameterName)
        {
            return string.Equals(TelemetryKeys.CommandNameProperty, parameterName) ||
                   string.Equals(TelemetryKeys.MeasureTimeNameProperty, parameterName) ||
                   string.Equals(TelemetryKeys.Param1PropertyName, parameterName) ||
                   string.Equals(TelemetryKeys.Param2PropertyName, parameterName) ||
                   string.Equals(TelemetryKeys.Param3PropertyName, parameterName);
        }

        private static string GetUserIpAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return null;
        }
        
        private static bool CheckInternetConnectivity()
        {
            // Stops at the first host that answers.
            return ConnectivityHosts.Any(Ping);                                 
        }

        private static bool Ping(string address)
        {
            if (string.IsNullOrEmpty(address)) return false;
            try
            {
                using (Ping ping = new Ping())
                {
                    // The timeout is in milliseconds, and only PingException is caught here.
                    var reply = ping.Send(address, 2000);

                    return reply?.Status == IPStatus.Success;
                }
            }
            catch(PingException) 
            {
                return false;
            }
        }

        private static bool CheckIfStatisticsAreAllowed()
        {
            // Any missing key or value, and any non-integer or non-zero value such as "2" or
            // "yes", leaves statistics allowed.
            using (var appKey = Registry.CurrentUser.OpenSubKey("Software\\Welvidex\\License Manager\\"))
            {
                var appValue = appKey?.GetValue("statistics");

                if (appValue != null && int.TryParse(appValue.ToString(), out var telemetry))
                {
                    // LM Value = 0 Sending telemetry is denied 
                    // LM Value = 1 Sending telemetry is allowed 
                    if (telemetry == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private string GetTrialId()
        {
            var appPath = "Software\\Welvidex\\License Manager\\";
            var appKey = Registry.CurrentUser.OpenSubKey(appPath);

            if(appKey is not null && !string.IsNullOrEmpty(DemoASRPath))
            {
                // The trial code is read from a value named after DemoASRPath with "_TrialCode"
                // appended, under the same key; otherwise the result is empty.
                var fullPath = DemoASRPath + "_TrialCode";
                var getValue = appKey.GetValue(fullPath);

                if (getValue != null)
                {
                    return getValue.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the windows version based on kernel32.dll file version
        /// </summary>
        /// <returns>Windows version</returns>
        private static string GetWindowsVersion()
        {
            try
            {
                var path = Environment.SystemDirectory + "\\kernel32.dll";
                // Uses the product version of kernel32.dll, not the version the process reports.
                var fvi = FileVersionInfo.GetVersionInfo(path);
                if (fvi != null)
                {
                    int majorVersion = fvi.ProductMajorPart;
                    int minorVersion = fvi.ProductMinorPart;

                    switch (majorVersion)
                    {
                        case 6:
                            {
                                switch (minorVersion)
                                {
                                    case 1:
                                        return "windows_7";
                                    case 2:
                                        return "windows_8";
                                    case 3:
                                        return "windows_8_1";
                                }
                                break;
                            }
                        case 10:
                            {
                                if (minorVersion == 0)
                                {
                                    // For example, 10.0 with build 22631 gives "windows_11", and
                                    // build 19045 gives "windows_10".
                                    if (fvi.ProductBuildPart >= 22000)
                                        return "windows_11";
                                    else
                                        return "windows_10";
                                }
                                break;
                            }
                    }
                }
            }
            catch { }
            // Any other version, such as 6.0, or any failure gives an empty string, so no
            // operating_system parameter is added.
            return string.Empty;
        }
    }
}
