/*
 * Keeps one WCF session with the PBX alive and turns its polled events into user and call state.
 * threadProc loops until stopped: while hSession is 0 it calls connectToPBX and sleeps after a
 * failure; otherwise Proceed sends Echo, then Poll, passing users to processUser and calls to
 * processCall. These handlers and the public clickToAnswer and clickToCall share the static
 * userHandleToUser table under lockData. A failed Echo or Poll goes through disconnectFromPBX,
 * which empties the table, ends each user and zeroes hSession, so the next pass reconnects.
 */
using log4net;
using System;
using System.Text;

using System.Collections.Generic;
using InnovaphoneV11PBX;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;

namespace norroMex
{
    public class InnovaphoneEventThread : JTThread
    {
        /// <summary>
        /// Null before the first connect and after SessionEnd; replaced on every connect.
        /// </summary>
        protected InnovaphoneV11PBX.pbxPortTypeClient pbx = null;
        /// <summary>
        /// Zero means no session; threadProc reconnects whenever it sees 0, and SessionEnd resets
        /// it.
        /// </summary>
        protected int hSession = 0;
        /// <summary>
        /// Filled by Initialize through its out parameter and sent with every Echo.
        /// </summary>
        protected int sessionKey = 0;

        private string threadName = null;

        public InnovaphoneEventThread(string name)	: base()
        {
            threadName = name;
        }

        private static readonly ILog logger = LogManager.GetLogger(typeof(InnovaphoneEventThread));

        // An 'object' instance that has static lifetime, so that the lock object inside cannot
        // get destructed if there is no more managed reference to the lockObj in your managed application.
        // Exported to derived classes
        protected static object lockData = new object();

        // hashtable of the key to userInfo ( this.userHandleToUser[ handle ] )
        protected static Dictionary<int, JTInnoUser> userHandleToUser = new Dictionary<int, JTInnoUser>();

        /// <summary>
        /// LogCall puts this after each line break, so every number and info entry starts an
        /// indented continuation line.
        /// </summary>
        public static string SPACER = new string(' ', 45);

        /// <summary>
        /// Main thread procedure 
        /// </summary>
        protected override void threadProc(object startParams)
        {
            logger.Info("Starting " + threadName + "...");

            // There is no delay between Proceed calls here, so the loop's pace comes from the PBX
            // calls inside Proceed.
            while (false == isStopped())
            {
                if (hSession == 0)
                {
                    // connect to the phone system
                    if (false == connectToPBX())
                    {
                        logger.Error(threadName + " connectToPBX() failed - sleep for pbxReconnectTimeout seconds and go again ...");
                        // pbxReconnectTimeout is in seconds; for example, 30 sleeps 30000 ms. The
                        // continue re-checks isStopped before the next attempt.
                        Thread.Sleep(AppConfigReader.pbxReconnectTimeout * 1000);
                        continue;
                    }
                }
                Proceed();
            }
            // Runs once the loop ends; if prepareStopThread already disconnected, the table is
            // empty and SessionEnd only logs and resets hSession.
            disconnectFromPBX();
        }

        #region PBX methods

        /// <summary>
        /// Session keep alive method
        /// </summary>
        private int Echo()
        {
            int echo = 0;
            logger.DebugFormat("Calling Echo( {0}, {1} )", hSession, sessionKey);
            try
            {
                // Any exception is logged and leaves echo at 0, which Proceed treats as a dead
                // session.
                echo = pbx.Echo(hSession, sessionKey);
            }
            catch (Exception e) { LogException(e, false, "pbx.Echo( " + hSession.ToString() + "," + sessionKey.ToString() + ")"); }
            return echo;
        }

        /// <summary>
        /// Main proceed method
        /// </summary>
        protected virtual int Proceed()
        {
            int echo = Echo();
            // A nonzero Echo means the session is alive; 0, including from a failed call, leads
            // straight to disconnect without polling.
            if (echo != 0)
            {
                try
                {
                    logger.DebugFormat("Calling Poll({0})", hSession);
                    AnyInfo anyInfo = pbx.Poll(hSession);
                    // A null result is skipped without error.
                    if (anyInfo != null)
                    {
                        try
                        {
                            // Handler errors are contained here, so one bad event is dropped
                            // without ending the session; only failures of Poll itself disconnect.
                            processAnyInfo(anyInfo);
                        }
                        catch (Exception e)
                        {
                            logger.Error("EXCEPTION: processAnyInfo( anyInfo ), failed - info will be discarded ... ", e);
                        }
                    }
                }
                catch (CommunicationException comE)
                {
                    logger.Warn(threadName + " Poll( " + hSession.ToString() + " )");
                    logger.Warn("CommunicationException( " + comE.Message + " )");
                    if (comE.InnerException != null)
                        logger.Warn("CommunicationException( " + comE.InnerException.Message + " )");
                    // Disconnecting zeroes hSession, so the next threadProc pass reconnects.
                    disconnectFromPBX();
                }
                catch (TimeoutException timeE)
                {
                    logger.Warn("TimeoutException( " + timeE.Message + " )");
                    logger.Warn(threadName + " Poll( " + hSession.ToString() + " )");
                    disconnectFromPBX();
                }
                catch (Exception e)
                {
                    logger.Error(threadName + "EXCEPTION: pbx.Poll( " + hSession.ToString() + " ), disconnect from PBX and retry connect ... ", e);
                    disconnectFromPBX();
                }
            }
            else
            {
                logger.WarnFormat(threadName + " Echo( {0}, {1} ) returned 0 - disconnect from PBX and retry connect", hSession, sessionKey);
                disconnectFromPBX();
            }

            // threadProc does not use this return value.
            return echo;
        }

        /// <summary>
        /// This stop hook ends the session and releases all users.
        /// </summary>
        protected override void prepareStopThread()
        {
            disconnectFromPBX();
        }

        private void processAnyInfo(InnovaphoneV11PBX.AnyInfo anyInfo)
        {
            // debug: log the info counts
            if (logger.IsDebugEnabled)
            {
                // The summary is built only when debug logging is on, so normal polls skip this
                // string work.
                string traceStr = "processAnyInfo, ";
                if (anyInfo.call != null)
                    traceStr += "anyInfo.call.Length = " + anyInfo.call.Length;
                else
                    traceStr += "anyInfo.call == NULL";
                traceStr += ", ";

                if (anyInfo.info != null)
                    traceStr += "anyInfo.info.Length = " + anyInfo.info.Length;
                else
                    traceStr += "anyInfo.info == NULL";
                traceStr += ", ";

                if (anyInfo.reg != null)
                    traceStr += "anyInfo.reg.Length = " + anyInfo.reg.Length;
                else
                    traceStr += "anyInfo.reg == NULL";
                traceStr += ", ";

                if (anyInfo.user != null)
                    traceStr += "anyInfo.user.Length = " + anyInfo.user.Length;
                else
                    traceStr += "anyInfo.user == NULL";

                logger.Debug(traceStr);
            }

            // handle user info
            if (anyInfo.user != null)
            {
                for (int i = 0; i < anyInfo.user.Length; i++)
                {
                    processUser(anyInfo.user[i]);
                }
            }
            // handle call info
            if (anyInfo.call != null)
            {
                for (int i = 0; i < anyInfo.call.Length; i++)
                {
                    processCall(anyInfo.call[i]);
                }
            }
        }

        /// <summary>
        /// Set on each successful Initialize. processUser clears it at the first empty cn, which
        /// ends the initial user listing and triggers one batch database update.
        /// </summary>
        private bool firstPassUsers = false; // new code August 2025
        /// <summary>
        ///  Connect to Innovaphone PBX
        /// </summary>
        private bool connectToPBX()
        {
            try
            {
                // The configured string is trimmed before it is parsed as an endpoint URI.
                string endpointConfiguration = AppConfigReader.pbxEndpointConfiguration.Trim();

                logger.Info(threadName + " EndpointAddress(" + endpointConfiguration + ")");

                EndpointAddress endpointAddress = new EndpointAddress(endpointConfiguration);

                Binding httpBinding = null;

                // wcfTimeout is in seconds; for example, 60 becomes 00:01:00 for all four binding
                // timeouts.
                TimeSpan timeout = new TimeSpan(0, 0, AppConfigReader.wcfTimeout);

                HttpTransportSecurity transportSecurity = new HttpTransportSecurity();

                transportSecurity.Realm = "IPVA";
                // Both schemes authenticate with Basic credentials taken from the configured user
                // name and password.
                transportSecurity.ClientCredentialType = HttpClientCredentialType.Basic;
                transportSecurity.ProxyCredentialType = HttpProxyCredentialType.None;

                // Plain http uses TransportCredentialOnly mode; any other scheme gets Transport
                // mode over BasicHttpsBinding.
                if (endpointAddress.Uri.Scheme == "http")
                {
                    BasicHttpSecurity bhs = new BasicHttpSecurity();
                    bhs.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                    bhs.Transport = transportSecurity;

                    httpBinding = new BasicHttpBinding() { Security = bhs };
                }
                else
                {
                    BasicHttpsSecurity bhs = new BasicHttpsSecurity();
                    bhs.Mode = BasicHttpsSecurityMode.Transport;
                    bhs.Transport = transportSecurity;

                    httpBinding = new BasicHttpsBinding() { Security = bhs };
                }
                // The binding is named after the thread.
                httpBinding.Name = threadName;
                httpBinding.CloseTimeout = timeout;
                httpBinding.OpenTimeout = timeout;
                httpBinding.ReceiveTimeout = timeout;
                httpBinding.SendTimeout = timeout;

                // A client left by a failed attempt is released before it is replaced.
                pbx?.Abort();
                // Create a client
                pbx = new InnovaphoneV11PBX.pbxPortTypeClient(httpBinding, endpointAddress);

                // Set the credentials and the certificate validation mode
                pbx.ClientCredentials.UserName.UserName = AppConfigReader.pbxUserName;
                pbx.ClientCredentials.UserName.Password = AppConfigReader.pbxUserPassword;
                // The server certificate must chain to a trusted root; revocation is not checked.
                pbx.ClientCredentials.ServiceCertificate.SslCertificateAuthentication =
                    new X509ServiceCertificateAuthentication()
                    {
                        CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                        RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck
                    };
                // A nonzero handle means success; the session key comes back through the out
                // parameter and is needed for every Echo.
                hSession = pbx.Initialize(AppConfigReader.pbxUserName, "norroMex v1.0", /* register -> */true, /* monitor calls -> */ true, /* monitor endpoints -> */ true, /* monitor users -> */ true, /* monitor registrations -> */ true, out sessionKey);
                if (hSession != 0)
                {
                    logger.Info(threadName + " pbx.Initialize, hSession = " + hSession + ", sessionKey = " + sessionKey);
                    // Reset on every new session, so each reconnect's initial user listing ends in
                    // one batch update.
                    firstPassUsers = true; // new code August 2025
                    return true;
                }
                else
                {
                    logger.Info(threadName + " ERROR: pbx.Initialize, hSession = " + hSession + ", sessionKey = " + sessionKey);
                }

            }
            catch (CommunicationException comEx)
            {
                LogException(comEx, false, "connectToPBX");
                LogCommunicationException(comEx);
            }
            catch (Exception ex)
            {
                hSession = 0;
                LogException(ex, true, "connectToPBX");
            }
            // Every failure returns false. hSession is still 0 here, because connectToPBX is
            // entered only with hSession 0 and a throwing Initialize never assigns it.
            return false;
        }
        /// <summary>
        /// Writes one error line with session, method, endpoint, exception type and message;
        /// printStack adds a second entry carrying the exception and its stack trace.
        /// </summary>
        protected void LogException(Exception e, bool printStack, string method)
        {
            string exType = e.GetType().Name;

            logger.ErrorFormat("{0}: hSession:{1}, sessionKey:{2} {3}({4}) - {5} - {6}", threadName, hSession, sessionKey, method, AppConfigReader.pbxEndpointConfiguration, exType, e.Message);

            if (printStack)
                logger.Error(threadName + " EXCEPTION: in " + method, e);
        }
        protected void LogCommunicationException(CommunicationException e)
        {
            // A missing inner exception or message becomes an empty string, so the line never
            // shows a null.
            string inner = e.InnerException == null ? "" : e.InnerException.Message ?? "";
            // HResult is printed in hexadecimal; a null HelpLink formats as empty text.
            logger.ErrorFormat("HResult:{0:X} see:{1} - InnerException:{2}", e.HResult, e.HelpLink, inner);
        }

        /// <summary>
        /// disconnectFromPBX disconnect from Innovaphone PBX
        /// </summary>
        private void disconnectFromPBX()
        {
            logger.InfoFormat("{0} disconnectFromPBX( {1}:{2} )", threadName, hSession, sessionKey);

            // clear hashtable
            lock (lockData)
            {
                // The table is swapped for a new empty one before the loop, so a thread taking
                // lockData after this sees no users while the old entries are ended.
                Dictionary<int, JTInnoUser> userHandleToUserTable = userHandleToUser;

                userHandleToUser = new Dictionary<int, JTInnoUser>();
                // Once a UserEnd throws EndpointNotFoundException, later users skip UserEnd but
                // are still written to the database.
                bool pbxConnectionOk = true;
                foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUserTable)
                {
                    JTInnoUser juser = de.Value;
                    if (juser != null)
                    {
                        try
                        {
                            if (pbxConnectionOk)
                            {
                                logger.InfoFormat("pbx.UserEnd({0})", juser.innoHandle);
                                pbx.UserEnd(juser.innoHandle);
                            }
                            else
                            {
                                logger.InfoFormat("no pbx connection skipped pbx.UserEnd({0})", juser.innoHandle); // new code August 2025
                            }
                            // Runs after UserEnd, so if UserEnd throws, the database update is
                            // skipped for that user only.
                            JTSRoutines.JTS_UserUpdateUser_Inno2(juser);
                        }
                        catch (EndpointNotFoundException endEx)
                        {
                            LogException(endEx, false, "pbx.UserEnd( " + juser.innoHandle.ToString() + ") disconnectFromPBX");
                            pbxConnectionOk = false; // new code August 2025
                        }
                        catch (Exception e) { LogException(e, false, "pbx.UserEnd( " + juser.innoHandle.ToString() + ") disconnectFromPBX"); }
                    }
                }
            }

            // close PBX communication
            SessionEnd();
        }
        protected void SessionEnd()
        {
            // With no client there is nothing to end on the PBX, so only hSession is reset.
            if (pbx == null)
            {
                logger.InfoFormat("{0} SessionEnd( {1} )", threadName, hSession);
                hSession = 0;
            }
            else
            {
                try
                {
                    logger.InfoFormat("{0} pbx.End( {1} )", threadName, hSession);
                    // End releases the session on the PBX before Close shuts the channel. The
                    // client and hSession are cleared below whether or not either call succeeds.
                    pbx?.End(hSession);
                    pbx?.Close();
                }
                catch (Exception e)
                {
                    LogException(e, false, "pbx.End( " + hSession.ToString() + ") SessionEnd");
                    // The client is released even when End or Close failed.
                    pbx?.Abort();
                }
                pbx = null;
                hSession = 0;
            }
        }
        private void processUser(InnovaphoneV11PBX.UserInfo user)
        {
            // The whole event is handled under lockData, including the UserInitialize call to the
            // PBX, so table readers wait for it.
            lock (lockData)
            {
                // handle user changed and user called events

                // empty user.cn strings are sent at the beginning of the connection - these occur only once per user
                if (String.IsNullOrEmpty(user.cn) && firstPassUsers) // new code August 2025
                {
                    logger.Info("empty user.cn received - first pass users done");
                    firstPassUsers = false;
                    // The Begin and End calls bracket one database update for each user already in
                    // the table. Each returned UsersID is stored on the user, and clickToCall
                    // later matches on it.
                    JTSRoutines.JTS_UserUpdateBegin_Inno();

                    // for each PBX user update it in the JTS database
                    foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUser)
                    {
                        int usersID = JTSRoutines.JTS_UserUpdateUser_Inno2(de.Value);
                        logger.Info("JTS_UserUpdateUser_Inno2 returns UsersID = " + usersID + " for user.h323 = " + de.Value.iuser.h323);
                        de.Value.usersID = usersID;
                    }
                    JTSRoutines.JTS_UserUpdateEnd_Inno();
                    return;
                }
                // impossible - but better check it here
                if (String.IsNullOrEmpty(user.cn))
                {
                    logger.Error("ERROR: empty user.cn received but first pass users already done");
                    // Empty cn events after the first pass are dropped.
                    return;
                }
                try
                {

                    // test for whether user entry in hashtable exists:
                    // if true and no user.cfg -> call user state changed, otherwise -> update user
                    // if false and new e164 -> insert user
                    bool bFound = false;
                    // Existing users are found by guid with a linear scan of the table.
                    foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUser)
                    {
                        JTInnoUser juser = de.Value;
                        if (juser.iuser.guid == user.guid)
                        {
                            bFound = true;
                            // The replacement keeps the old database ID, exchange handle and
                            // known calls, because the event carries none of them.
                            JTInnoUser newJuser = new JTInnoUser(user);
                            newJuser.usersID = juser.usersID;
                            newJuser.innoHandle = juser.innoHandle;
                            newJuser.knownCalls = juser.knownCalls;
                            // this is not a configuration change - so don't write into the JTS database (yet)! We'll do it in processCall()
                            if (user.cfg == false)
                                break;

                            // Reached only for a configuration change. For cfg false, the break
                            // above discards the new entry, and the table keeps the old one.
                            logger.Info("User (already found in hashtable, config changed, update user) = " + newJuser.ToString());

                            int usersID = JTSRoutines.JTS_UserUpdateUser_Inno2(newJuser);
                            logger.Info("JTS_UserUpdateUser_Inno2 returns UsersID = " + usersID + " for user.h323 = " + newJuser.iuser.h323);
                            // Stored under the old handle, so the entry is replaced in place,
                            // keeping its database ID, handle and known calls.
                            userHandleToUser[juser.innoHandle] = newJuser;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        JTInnoUser juser = new JTInnoUser(user);
                        // Users with an empty e164 never enter the table, so any call event for
                        // them later logs "user for call not found".
                        if (user.e164.Trim() != "")
                        {
                            // Opens per-user monitoring on the PBX. The returned handle becomes
                            // the table key and is the value processCall matches against
                            // CallInfo.user.
                            int handle = pbx.UserInitialize(hSession, user.cn, /* register -> */true, /* monitor calls -> */ true, /* events bitmask -> */ null);
                            logger.Info("pbx.UserInitialize( " + user.cn + " ) == " + handle);
                            if (handle != 0)
                            {
                                juser.innoHandle = handle;
                                userHandleToUser.Add(handle, juser);

                                logger.Info("User = " + juser.ToString());

                                // A newly opened user is first reported with telephone status 0.
                                resetExtensionToIdle(juser);
                            }
                            else
                            {
                                logger.Info("User = " + juser.ToString());
                                // A 0 handle leaves the user out of the table; a later event for
                                // the same guid tries to open it again.
                                logger.Error("ERROR: pbx.UserInitialize( " + user.cn + " ) == 0 - user not initialised");
                            }
                        }
                        else
                        {
                            logger.Info("User = " + juser.ToString());
                            logger.Info("User not opened (e164 is empty), user = " + juser);
                        }
                    }
                }
                catch (Exception e) { LogException(e, true, "processUser( " + user.cn + ")"); }
            }
        }
        private void processCall(InnovaphoneV11PBX.CallInfo icall)
        {
            LogCall(icall);

            // Update JTS database
            int state = (icall.state & 0xF);
            bool active = icall.active;
            // sendState stays 0 for inactive calls. For active calls, states 1 to 4 map to 2 and
            // every other state maps to 1.
            int sendState = 0;


            if (active)
            {
                switch (state)
                {
                    case 1:  // INC - The called party position of a call, which can be accepted.
                        // => new incoming call on board - display ring
                        sendState = 2;
                        break;

                    case 2:  // CON - The calling party position of a call, which has been accepted somewhere by some endpoint.
                        sendState = 2;
                        break;

                    case 3:  // HOLD - The called party position of a call, which can be accepted.
                        sendState = 2;
                        break;

                    case 4:  // HELD - The calling party position of a call, which has been accepted somewhere by some endpoint.
                        sendState = 2;
                        break;

                    case 5:  // IDLE - This endpoint is idle, which means there are no calls anywhere on the PBX to this number.
                        sendState = 1;
                        break;

                    case 6:  // IN - An incoming call which has not been be accepted on any endpoint.
                        sendState = 1;
                        break;

                    case 7:  // OUT - A call sent out to some destination.
                        sendState = 1;
                        break;

                    default: // UNKNOWN
                        sendState = 1;
                        break;
                }
            }

            lock (lockData)
            {
                bool bFound = false;
                foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUser)
                {
                    JTInnoUser juser = de.Value;

                    // The user is found by comparing its stored handle with the call's user
                    // handle; the first match ends the scan.
                    if (juser.innoHandle == icall.user)
                    {
                        bFound = true;

                        JTInnoCall.JCALL_RESULT res = JTInnoCall.JCALL_RESULT.NO_ACTION;
                        // update called calls
                        if (active)
                        {
                            JTInnoCall jcall = null;

                            try
                            {
                                // A call handle seen for the first time gets a fresh JTInnoCall,
                                // which keeps its peer, pickup and transfer numbers across later
                                // events for that call.
                                jcall = juser.knownCalls[icall.call];
                            }
                            catch (KeyNotFoundException)
                            {
                                jcall = new JTInnoCall();
                                juser.knownCalls[icall.call] = jcall;
                            }

                            // The result is taken before the status update, and the pickup or
                            // transfer report follows it.
                            res = jcall.processNextInfo(icall);

                            juser.updateStatus(sendState); // == update clients, too

                            switch (res)
                            {
                                case JTInnoCall.JCALL_RESULT.NO_ACTION:
                                    break;
                                case JTInnoCall.JCALL_RESULT.PICKED_CALL:
                                    // The number reported is the user's monitoringPrefix followed
                                    // by the picking number. Clearing the number afterwards stops
                                    // the next x-conn event for this call from reporting the same
                                    // pickup again.
                                    JTSRoutines.JTS_EventCallTransferOrPickup_Inno(juser, juser.monitoringPrefix + jcall.e164PickingFrom, res);
                                    jcall.resetPickupInfo();
                                    break;
                                case JTInnoCall.JCALL_RESULT.TRANSFERRED_CALL:
                                    // Reported as monitoringPrefix plus the peer number saved when
                                    // the r-ct message arrived.
                                    JTSRoutines.JTS_EventCallTransferOrPickup_Inno(juser, juser.monitoringPrefix + jcall.e164TransferFrom, res);
                                    jcall.resetTransferInfo();
                                    break;
                            }
                        }
                        else
                        {
                            // test for more than one call (on the IP phone system)
                            // on the original phone ( testUser.userCount > 1 )- in this special case sendState stays 1 (indicating a state of 1 call
                            // even if there are 2 calls running (not active)
                            if (sendState == 0 && juser.knownCalls.Count > 1)
                            {
                                logger.Info("User { usersID = " + juser.usersID + ", e164 = " + juser.e164Number + " } has more than one call - sendState will stay 1, ( original sendState = " + sendState + " ), call = " + icall.call + " will be removed");
                                sendState = 1;
                            }
                            // The count test above runs before this removal, so it includes the
                            // ending call: with exactly one known call, status 0 is sent. Removing
                            // an unknown call handle changes nothing.
                            juser.knownCalls.Remove(icall.call);

                            juser.updateStatus(sendState); // == update clients, too
                        }
                        break;
                    }
                }
                // Events for handles not in the table are only logged.
                if (!bFound)
                    logger.ErrorFormat("ERROR: user '{0}' for call not found", icall.user);
            }
        }

        private void resetExtensionToIdle(JTInnoUser juser)
        {
            JTSRoutines.JTS_EventTelephoneStatus_Inno(juser, 0);
        }

        private void LogCall(CallInfo call)
        {
            // Builds one multi-line Info entry: the header fields, then one continuation line per
            // number and per info entry.
            StringBuilder s = new StringBuilder();
            s.Append("Call = { ");
            s.Append("user = " + call.user);
            s.Append(", call = " + call.call);
            s.Append(", reg = " + call.reg);
            s.Append(", active = " + call.active);
            s.Append(", state = " + call.state);
            s.Append(", msg = " + call.msg);
            // No's
            if (call.No != null)
            {
                for (int i = 0; i < call.No.Length; i++)
                {
                    s.Append(",\r\n" + SPACER + "call.No[" + i + "] = { type = " + call.No[i].type);
                    s.Append(", cn = " + call.No[i].cn);
                    s.Append(", dn = " + call.No[i].dn);
                    s.Append(", e164 = " + call.No[i].e164);
                    s.Append(", h323 = " + call.No[i].h323);
                    s.Append(" }");
                }
            }
            else
            {
                s.Append(",\r\n" + SPACER + "call.No == NULL");
            }
            // infos
            if (call.info != null)
            {
                for (int i = 0; i < call.info.Length; i++)
                {
                    // Wrapping each entry gives it the JTInnoInfo ToString format.
                    JTInnoInfo ji = new JTInnoInfo(call.info[i]);
                    s.Append("\r\n" + SPACER + "call.info[" + i + "] = " + ji.ToString());
                }
            }
            else
            {
                s.Append(",\r\n" + SPACER + "call.info == NULL");
            }
            s.Append(" }");

            logger.Info(s.ToString());
        }

        /// <summary>
        /// A non-empty usersGUID matches by guid; otherwise telActive is matched against either
        /// E.164 field. Answers the first call not in state 5 (IDLE). The scan continues after a
        /// match, so the last matching user wins. The table is read under lockData.
        /// </summary>
        public string clickToAnswer(string usersGUID, string telActive)
        {
            int theHandle = 0;
            int theCall = 0;
            lock (lockData)
            {
                foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUser)
                {
                    // When usersGUID is non-empty, only the guid counts and telActive is ignored.
                    // When it is empty, telActive may match either e164 field. When both are
                    // empty, no user matches.
                    if ((usersGUID.Length > 0 && de.Value.iuser.guid == usersGUID) || ((usersGUID.Length == 0 && telActive.Length > 0 && de.Value.iuser.e164 == telActive) || (usersGUID.Length == 0 && telActive.Length > 0 && de.Value.e164Number == telActive)))
                    {
                        theHandle = de.Value.innoHandle;
                        foreach (KeyValuePair<int, JTInnoCall> de2 in de.Value.knownCalls)
                        {
                            // The state comes from the latest CallInfo stored on the call. For
                            // example, 0x21 masks to 1 and is answered, while 5 is skipped. Ended
                            // calls are no longer present, because processCall removes inactive
                            // ones.
                            if ((de2.Value.call.state & 0xF) != 5)
                            {
                                theCall = de2.Value.call.call;
                                break;
                            }
                        }
                    }
                }
            }
            string answer;
            // theHandle 0 means no user matched. Results are returned as strings starting with OK|
            // or ERROR|.
            if (theHandle == 0)
            {
                logger.Error("ERROR: clickToAnswer - usersGUID " + usersGUID + " or telActive " + telActive + " NOT FOUND");
                answer = "ERROR|CLICKTOANSWER - badly formed CLICKTOANSWER command (usersGUID - param 5 or telActive - param 6 - not found)";
            }
            else if (theCall == 0)
            {
                logger.Error("WARN: clickToAnswer - usersGUID " + usersGUID + " or telActive " + telActive + " - HAS NO CALLS");
                answer = string.Format("ERROR|CLICKTOANSWER but User with GUID '{0}/{1}' has no calls", usersGUID, telActive);
            }
            else
            {
                try
                {
                    logger.Info("INFO: clickToAnswer - usersGUID " + usersGUID + ", telActive " + telActive + ", answering first call with callHandle " + theCall);
                    // The PBX call runs outside the lock and uses the call handle found inside it.
                    pbx.UserConnect(theCall);
                    answer = string.Format("OK|CLICKTOANSWER for user '{0}/{1}' sent to PBX", usersGUID, telActive);
                }
                catch (Exception)
                {
                    logger.Error("EXCEPTION: error calling pbx.UserConnect - usersGUID " + usersGUID + ", telActive " + telActive);
                    answer = string.Format("ERROR|EXCEPTION calling pbx.UserConnect for user '{0}/{1}'", usersGUID, telActive);
                }
            }
            return answer;
        }

        public string clickToCall(int usersID, string targetNumber)
        {
            string answer;
            int thisUserHandle = 0;

            lock (lockData)
            {
                foreach (KeyValuePair<int, JTInnoUser> de in userHandleToUser)
                {
                    // Matches the usersID stored on each user; the first match wins.
                    if (de.Value.usersID == usersID)
                    {
                        thisUserHandle = de.Value.innoHandle;
                        break;
                    }
                }
            }

            if (thisUserHandle != 0)
            {
                string targetNumberConverted = convertNumberToOutboundFormat(targetNumber);
                // A nonzero call handle means the PBX accepted the request; it is returned after
                // |OK|.
                int hCall = pbx.UserCall(thisUserHandle, null, targetNumberConverted, null, 0, null, 0, null);
                if (hCall != 0)
                {
                    answer = "|OK|" + hCall;
                    logger.Info(string.Format("CLICKTOCALL request started, - usersID = {0}, targetNumber = {1}, targetConvertedNumber = {2}, userHandle = {3}, hCall = {4}", usersID, targetNumber, targetNumberConverted, thisUserHandle, hCall));
                }
                else
                {
                    answer = "|ERROR|pbx.UserCall failed";
                    logger.Error(string.Format("ERROR: CLICKTOCALL request failed, hCall = 0, - usersID = {0}, targetNumber = {1}, targetConvertedNumber = {2}, userHandle = {3}", usersID, targetNumber, targetNumberConverted, thisUserHandle));
                }
            }
            else
            {
                // A 0 handle means no table entry had this usersID, for example before the
                // first-pass update assigned IDs.
                answer = "|ERROR|user not registered with connector";
                logger.Error(string.Format("ERROR: CLICKTOCALL request failed, user not registered with connector, - usersID = {0}, targetNumber = {1}", usersID, targetNumber));
            }
            return answer;
        }

        private string convertNumberToOutboundFormat(string number)
        {
            string convertedNumber = number;

            // Numbers starting with 0, or no longer than the internal length, pass unchanged.
            // Example with country code 49, area code 89, subscriber code 1234, internal length 4
            // and outside-line prefix 0: 49891234567 becomes 567, 4930555 becomes 0030555, and
            // 12025550100 becomes 00012025550100.
            if (!convertedNumber.StartsWith("0", StringComparison.Ordinal) && (convertedNumber.Length > AppConfigReader.numberFormatOutdial_InternalNumberLength))
            {
                if (convertedNumber.StartsWith(AppConfigReader.numberFormatOutdial_CountryCode, StringComparison.Ordinal))
                {
                    convertedNumber = convertedNumber.Substring(AppConfigReader.numberFormatOutdial_CountryCode.Length);
                    if (convertedNumber.StartsWith(AppConfigReader.numberFormatOutdial_AreaCode + AppConfigReader.numberFormatOutdial_SubscriberCode, StringComparison.Ordinal))
                    {
                        // Dropping the area and subscriber codes leaves the extension digits to
                        // dial internally.
                        convertedNumber = convertedNumber.Substring(AppConfigReader.numberFormatOutdial_AreaCode.Length + AppConfigReader.numberFormatOutdial_SubscriberCode.Length);
                    }
                    else
                    {
                        // A number in the same country but another area gets the outside-line
                        // prefix plus one 0 in front of the remaining digits.
                        convertedNumber = AppConfigReader.numberFormatOutdial_OutsideLinePrefix + "0" + convertedNumber;
                    }
                }
                else
                {
                    // A number without the country code is treated as foreign and gets the
                    // outside-line prefix plus 00.
                    convertedNumber = AppConfigReader.numberFormatOutdial_OutsideLinePrefix + "00" + convertedNumber;
                }
            }
            return convertedNumber;
        }

        #endregion
    }
}
