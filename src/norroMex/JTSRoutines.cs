using System;
using MySql.Data.MySqlClient;
using log4net;


namespace norroMex
{
	/// <summary>
	/// Static wrappers around the stored procedures. Each call opens its own connection, retries
	/// only on deadlock (5 deadlocks at most), and closes the connection in finally.
	/// </summary>
	public class JTSRoutines
	{
		//Note: is used to identify this executable's source in log output
		static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


		/// <summary>
		/// Returns null only when Open throws a MySqlException, after logging it. Callers must
		/// check for null. Any other exception type propagates.
		/// </summary>
		private static MySqlConnection getConnection(string connectionString)
		{
			try
			{
				MySqlConnection conn = new MySqlConnection(connectionString);
				conn.Open();

				return conn;
			}
			catch (MySqlException e)
			{
				logger.Error("ERROR :: conn.Open() failed with exception", e);
			}

			return null;
		}

		public static bool JTS_EventTelephoneStatus_Inno(JTInnoUser juser, int sendState)
		{
			// Stays false when the user has no e164 number, when retries run out, or when any
			// other database error occurs.
			bool retVal = false;

			//user checks
			if (juser.iuser.e164 != "") //1 inno user must have an e164 number
			{
				//
				// BEGIN sqlconn field input and stored routine call with parameters;
				//
				bool successfullSP = false;
				// nTries counts deadlocks and failed opens. Other errors end the loop through
				// successfullSP without counting.
				int nTries = 0;
				while (!successfullSP && nTries < 5)
				{
					// A null connection string is passed as "" rather than null.
					MySqlConnection conn = getConnection(AppConfigReader.connectionString ?? "");
					// When no connection could be opened, this pass only counts a try.
					if (conn != null)
					{
						try
						{
							MySqlCommand cmd = new MySqlCommand();
							cmd.Connection = conn;
							cmd.CommandText =
							"CALL JTS_EventTelephoneStatus_Inno(" +
								" @_RID, @_CID, @_UID, @_Password, @_UsersGUID, @_Telephone, @_Status );";

							cmd.Parameters.AddWithValue("@_RID", AppConfigReader.resellersUID);
							cmd.Parameters.AddWithValue("@_CID", AppConfigReader.clientsUID);
							cmd.Parameters.AddWithValue("@_UID", AppConfigReader.usersUID);
							cmd.Parameters.AddWithValue("@_Password", AppConfigReader.password);
							// The GUID and the monitored number are sent together. The number
							// comes from getTelMonitor, so it carries the monitoring prefix.
							cmd.Parameters.AddWithValue("@_UsersGUID", juser.iuser.guid);
							cmd.Parameters.AddWithValue("@_Telephone", juser.getTelMonitor());
							cmd.Parameters.AddWithValue("@_Status", sendState);

							//
							//DEBUG
							//
							logger.Info(String.Format("CALL JTS_EventTelephoneStatus_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6} );",
								AppConfigReader.resellersUID,
								AppConfigReader.clientsUID,
								AppConfigReader.usersUID,
								"********",
								juser.iuser.guid,
								juser.getTelMonitor(),
								sendState
							));

							// Everything after this line runs only when the procedure did not
							// throw.
							cmd.ExecuteNonQuery();

							//Send UDP events to configured TEAMS-Connectors for state propagation
							if (!String.IsNullOrEmpty(AppConfigReader.teamsUdpAddress))
							{
								// The UDP forward happens only after the database call succeeded
								// and only if a Teams address is configured. A deadlock retry
								// therefore never sends a duplicate UDP event.
								processTeams(juser.getTelMonitor(), sendState);
							}

							//if we've arrived here, then the procedure call was successfull so we now can end the while loop
							successfullSP = true;

							retVal = true;
						}
						catch (MySqlException dbe)
						{
							// A deadlock is recognised by the server's message text, so a
							// different message wording would make it count as a plain error with
							// no retry.
							if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
							{
								// After the fifth deadlock the else branch below stops the loop,
								// and the result stays false.
								nTries++;
								if (nTries < 5)
								{
									logger.Warn(String.Format("WARN: Deadlock found when trying to get lock (will retry - nTries = {7}) - CALL JTS_EventTelephoneStatus_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6} );",
										AppConfigReader.resellersUID,
										AppConfigReader.clientsUID,
										AppConfigReader.usersUID,
										"********",
										juser.iuser.guid,
										juser.getTelMonitor(),
										sendState,
										nTries
									));
								}
								else
								{
									// successfullSP is set here only to leave the loop. The call
									// did not succeed, and retVal stays false.
									successfullSP = true;
									logger.Error(String.Format("ERROR: Deadlock found when trying to get lock (retries exhausted - nTries = {7}) - CALL JTS_EventTelephoneStatus_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6} );",
										AppConfigReader.resellersUID,
										AppConfigReader.clientsUID,
										AppConfigReader.usersUID,
										"********",
										juser.iuser.guid,
										juser.getTelMonitor(),
										sendState,
										nTries
									));
								}
							} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
							else
							{
								// Any database error other than a deadlock ends the loop at once,
								// with no retry.
								successfullSP = true;
								logger.Error(String.Format("EXCEPTION: CALL JTS_EventTelephoneStatus_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6} );",
									AppConfigReader.resellersUID,
									AppConfigReader.clientsUID,
									AppConfigReader.usersUID,
									"********",
									juser.iuser.guid,
									juser.getTelMonitor(),
									sendState
								), dbe);
							} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock") ... else ...
						}
						finally
						{
							// The connection is closed on every pass, so each retry opens a fresh
							// one.
							conn.Close();
						}
					} //... if (conn != null)
					else
					{
						nTries++;
					}
				} //... while (!successfullSP && nTries < 5)
			} //... if (juser.iuser.e164 != "")

			return retVal;
		} //... JTS_EventTelephoneStatus_Inno


		/// <summary>
		/// Calls the begin procedure with only the configured credentials. The same retry rules
		/// apply. It returns true only if the call completed.
		/// </summary>
		public static bool JTS_UserUpdateBegin_Inno()
		{
			bool retVal = false;

			//
			// BEGIN sqlconn field input and stored routine call with parameters;
			//
			bool successfullSP = false;
			int nTries = 0;
			while (!successfullSP && nTries < 5)
			{
				MySqlConnection conn = getConnection(AppConfigReader.connectionString);
				if (conn != null)
				{
					try
					{
						MySqlCommand cmd = new MySqlCommand();
						cmd.Connection = conn;
						cmd.CommandText =
						"CALL JTS_UserUpdateBegin_Inno(" +
							" @_RID, @_CID, @_UID, @_Password );";

						cmd.Parameters.AddWithValue("@_RID", AppConfigReader.resellersUID);
						cmd.Parameters.AddWithValue("@_CID", AppConfigReader.clientsUID);
						cmd.Parameters.AddWithValue("@_UID", AppConfigReader.usersUID);
						cmd.Parameters.AddWithValue("@_Password", AppConfigReader.password);

						//
						//DEBUG
						//
						logger.Info(String.Format("CALL JTS_UserUpdateBegin_Inno( '{0}', '{1}', '{2}', '{3}' );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********"
								  ));

						cmd.ExecuteNonQuery();

						//if we've arrived here, then the procedure call was successfull so we now can end the while loop
						successfullSP = true;

						retVal = true;
					}
					catch (MySqlException dbe)
					{
						if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						{
							nTries++;
							if (nTries < 5)
							{
								// Deadlock retries in this method are logged at Info level, not
								// Warn.
								logger.Info(String.Format("WARN: Deadlock found when trying to get lock (will retry - nTries = {4}) - CALL JTS_UserUpdateBegin_Inno( '{0}', '{1}', '{2}', '{3}' );",
											  AppConfigReader.resellersUID,
											  AppConfigReader.clientsUID,
											  AppConfigReader.usersUID,
											  "********",
											  nTries
										  ));
							}
							else
							{
								successfullSP = true;
								logger.Info(String.Format("ERROR: Deadlock found when trying to get lock (retries exhausted - nTries = {4}) - CALL JTS_UserUpdateBegin_Inno( '{0}', '{1}', '{2}', '{3}' );",
											  AppConfigReader.resellersUID,
											  AppConfigReader.clientsUID,
											  AppConfigReader.usersUID,
											  "********",
											  nTries
										  ));
							}
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						else
						{
							successfullSP = true;
							logger.Error(String.Format("EXCEPTION: CALL JTS_UserUpdateBegin_Inno( '{0}', '{1}', '{2}', '{3}' );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********"
								  ), dbe);
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock") ... else ...
					}
					finally
					{
						conn.Close();
					}

				} //... if (conn != null)
				else
				{
					nTries++;
				}
			} //... while (!successfullSP && nTries < 5)

			return retVal;
		} //... JTS_UserUpdateBegin_Inno


		/// <summary>
		/// The counterpart of the begin call, with the same credential parameters and the same
		/// retry rules. It returns true only if the call completed.
		/// </summary>
		public static bool JTS_UserUpdateEnd_Inno()
		{
			bool retVal = false;

			//
			// BEGIN sqlconn field input and stored routine call with parameters;
			//
			bool successfullSP = false;
			int nTries = 0;
			while (!successfullSP && nTries < 5)
			{
				MySqlConnection conn = getConnection(AppConfigReader.connectionString);
				if (conn != null)
				{
					try
					{
						MySqlCommand cmd = new MySqlCommand();
						cmd.Connection = conn;
						cmd.CommandText =
						"CALL JTS_UserUpdateEnd_Inno(" +
							" @_RID, @_CID, @_UID, @_Password );";

						cmd.Parameters.AddWithValue("@_RID", AppConfigReader.resellersUID);
						cmd.Parameters.AddWithValue("@_CID", AppConfigReader.clientsUID);
						cmd.Parameters.AddWithValue("@_UID", AppConfigReader.usersUID);
						cmd.Parameters.AddWithValue("@_Password", AppConfigReader.password);

						//
						//DEBUG
						//
						logger.Info(String.Format("CALL JTS_UserUpdateEnd_Inno( '{0}', '{1}', '{2}', '{3}' );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********"
								  ));

						cmd.ExecuteNonQuery();

						//if we've arrived here, then the procedure call was successfull so we now can end the while loop
						successfullSP = true;

						retVal = true;
					}
					catch (MySqlException dbe)
					{
						if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						{
							nTries++;
							if (nTries < 5)
							{
								logger.Info(String.Format("WARN: Deadlock found when trying to get lock (will retry - nTries = {4}) -  CALL JTS_UserUpdateEnd_Inno( '{0}', '{1}', '{2}', '{3}' );",
										  AppConfigReader.resellersUID,
										  AppConfigReader.clientsUID,
										  AppConfigReader.usersUID,
										  "********",
										  nTries
									  ));
							}
							else
							{
								successfullSP = true;
								logger.Info(String.Format("ERROR: Deadlock found when trying to get lock (retries exhausted - nTries = {4}) - CALL JTS_UserUpdateEnd_Inno( '{0}', '{1}', '{2}', '{3}' );",
										  AppConfigReader.resellersUID,
										  AppConfigReader.clientsUID,
										  AppConfigReader.usersUID,
										  "********",
									  nTries
								  ));
							}
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						else
						{
							successfullSP = true;
							logger.Error(String.Format("EXCEPTION: CALL JTS_UserUpdateEnd_Inno( '{0}', '{1}', '{2}', '{3}' );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********"
								  ), dbe);
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock") ... else ...
					}
					finally
					{
						conn.Close();
					}

				} //... if (conn != null)
				else
				{
					nTries++;
				}
			} //... while (!successfullSP && nTries < 5)

			return retVal;
		} //... JTS_UserUpdateEnd_Inno


		/// <summary>
		/// Registers or updates one user and returns the UsersID read from the procedure's result.
		/// The result is 0 when no row comes back, retries run out, or an error occurs.
		/// </summary>
		public static int JTS_UserUpdateUser_Inno2(JTInnoUser juser)
		{
			int usersID = 0;

			//
			// BEGIN sqlconn field input and stored routine call with parameters;
			//
			bool successfullSP = false;
			int nTries = 0;
			while (!successfullSP && nTries < 5)
			{
				//1 query the database
				MySqlConnection conn = getConnection(AppConfigReader.connectionString);
				if (conn != null)
				{
					MySqlDataReader rdr = null;
					try
					{
						MySqlCommand cmd = new MySqlCommand();
						cmd.Connection = conn;
						cmd.CommandText =
						"CALL JTS_UserUpdateUser_Inno2(" +
							" @_RID, @_CID, @_UID, @_Password, @_GUID, @_H323, @_LongName, @_DisplayName, @_Tel, " +
							" @_EMail, @_ConnectorUDPAddress, @_ConnectorUDPPort );";

						cmd.Parameters.AddWithValue("@_RID", AppConfigReader.resellersUID);
						cmd.Parameters.AddWithValue("@_CID", AppConfigReader.clientsUID);
						cmd.Parameters.AddWithValue("@_UID", AppConfigReader.usersUID);
						cmd.Parameters.AddWithValue("@_Password", AppConfigReader.password);

						cmd.Parameters.AddWithValue("@_GUID", juser.iuser.guid);
						
						cmd.Parameters.AddWithValue("@_H323", juser.iuser.h323);

						cmd.Parameters.AddWithValue("@_LongName", juser.iuser.cn);

						cmd.Parameters.AddWithValue("@_DisplayName", juser.iuser.dn);


						cmd.Parameters.AddWithValue("@_Tel", juser.getTelMonitor());

						// Only the first address is sent. A null or empty array sends "".
						cmd.Parameters.AddWithValue("@_EMail", (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "");

						// The connector's own UDP address and port are stored with the user.
						cmd.Parameters.AddWithValue("@_ConnectorUDPAddress", AppConfigReader.udpAddress);
						cmd.Parameters.AddWithValue("@_ConnectorUDPPort", AppConfigReader.udpPort);

						// execute the query
						rdr = cmd.ExecuteReader();

						// read the latest result; there might also be other results present
						if (rdr.Read())
						{
							// The procedure may return several result sets. A read that fails, for
							// example because a column is missing, moves on to the next set and
							// tries again. The loop stops when no set or no row is left, and
							// usersID then keeps whatever was read last, possibly 0.
							bool tryAgainForTheRightResultSet = true;
							int PBXUsersID = 0;

							while (tryAgainForTheRightResultSet)
							{
								try
								{
									// The UsersID column is read before PBXUsersID. If the second
									// read fails, usersID has already been assigned from this set.
									usersID = rdr.GetInt32("UsersID");
									PBXUsersID = rdr.GetInt32("PBXUsersID");

									tryAgainForTheRightResultSet = false;
								}
								catch (Exception)
								{
									//there might be more result sets to read ..
									if (rdr.NextResult()) //.. if so, try again to read the latest
									{
										if (rdr.Read())
										{
											tryAgainForTheRightResultSet = true;
										}
										else
										{
											tryAgainForTheRightResultSet = false;
										}
									} //... if (rdr.NextResult()) //.. if none, end graciously
									else
									{
										tryAgainForTheRightResultSet = false;
									}
								} //... try ... catch ...

							} //... while (tryAgainForTheRightResultSet)

							//if we've arrived here, then the procedure call was successfull so we now can end the while loop
							successfullSP = true;

							logger.Info(String.Format("CALL JTS_UserUpdateUser_Inno2( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{12}', {13} ) - UsersID = {10}, PBXUsersID = {11}",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  juser.iuser.guid,
									  juser.iuser.h323,
									  juser.iuser.cn,
									  juser.iuser.dn,
									  juser.getTelMonitor(),
									  (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "",
									  usersID,
									  PBXUsersID,
									  AppConfigReader.udpAddress,
									  AppConfigReader.udpPort
								  ));
						}
						else
						{
							//if we've arrived here, then an unexpected result is returned from the SP
							successfullSP = true;
							logger.Warn(String.Format("CALL JTS_UserUpdateUser_Inno2( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', {11} ) - FAILS without returning data;",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  juser.iuser.guid,
									  juser.iuser.h323,
									  juser.iuser.cn,
									  juser.iuser.dn,
									  juser.getTelMonitor(),
									  (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "",
									  AppConfigReader.udpAddress,
									  AppConfigReader.udpPort
								  ));
						}
					} //... try
					catch (MySqlException dbe)
					{
						if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						{
							nTries++;
							if (nTries < 5)
							{
								logger.Info(String.Format("WARN: Deadlock found when trying to get lock (will retry - nTries = {10}) -  CALL JTS_UserUpdateUser_Inno2( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{11}', {12} );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  juser.iuser.guid,
									  juser.iuser.h323,
									  juser.iuser.cn,
									  juser.iuser.dn,
									  juser.getTelMonitor(),
									  (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "",
									  nTries,
									  AppConfigReader.udpAddress,
									  AppConfigReader.udpPort
								  ));
							}
							else
							{
								successfullSP = true;
								logger.Info(String.Format("ERROR: Deadlock found when trying to get lock (retries exhausted - nTries = {10}) - CALL JTS_UserUpdateUser_Inno2( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{11}', {12} );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  juser.iuser.guid,
									  juser.iuser.h323,
									  juser.iuser.cn,
									  juser.iuser.dn,
									  juser.getTelMonitor(),
									  (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "",
									  nTries,
									  AppConfigReader.udpAddress,
									  AppConfigReader.udpPort
								  ));
							}
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						else
						{
							successfullSP = true;
							logger.Error(String.Format("EXCEPTION: CALL JTS_UserUpdateUser_Inno2( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', {11} );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  juser.iuser.guid,
									  juser.iuser.h323,
									  juser.iuser.cn,
									  juser.iuser.dn,
									  juser.getTelMonitor(),
									  (juser.iuser.email != null && juser.iuser.email.Length > 0) ? juser.iuser.email[0] : "",
									  AppConfigReader.udpAddress,
									  AppConfigReader.udpPort
								  ), dbe);
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock") ... else ...
					}
					finally
					{
						//close the QUERY-stream output first if data has been returned and the stream is open
						if (rdr != null)
						{
							// The reader must be closed before the connection that owns it.
							rdr.Close();
						}
						conn.Close();
					}

				} //... if (conn != null)
				else
				{
					nTries++;
				}
			} //... while (!successfullSP && nTries < 5)

			return usersID;
		} //... JTS_UserUpdateUser_Inno2


		/// <summary>
		/// The user is identified by the monitored number plus the number the call was taken from.
		/// Both GUID parameters are sent empty.
		/// </summary>
		public static int JTS_EventCallTransferOrPickup_Inno(JTInnoUser juser, string e164OriginalNumber, JTInnoCall.JCALL_RESULT eventType)
		{
			int usersID = 0;

			//
			// BEGIN sqlconn field input and stored routine call with parameters;
			//
			bool successfullSP = false;
			int nTries = 0;
			while (!successfullSP && nTries < 5)
			{
				//1 query the database
				MySqlConnection conn = getConnection(AppConfigReader.connectionString);
				if (conn != null)
				{
					MySqlDataReader rdr = null;
					try
					{
						MySqlCommand cmd = new MySqlCommand();
						cmd.Connection = conn;
						cmd.CommandText =
						"CALL JTS_EventCallTransferOrPickup_Inno(" +
							" @_RID, @_CID, @_UID, @_Password, " +
							" @_GUID, @_Number, " +
							" @_OriginalGUID, @_OriginalNumber );";

						cmd.Parameters.AddWithValue("@_RID", AppConfigReader.resellersUID);
						cmd.Parameters.AddWithValue("@_CID", AppConfigReader.clientsUID);
						cmd.Parameters.AddWithValue("@_UID", AppConfigReader.usersUID);
						cmd.Parameters.AddWithValue("@_Password", AppConfigReader.password);

						// An empty GUID leaves the lookup to the number in @_Number.
						cmd.Parameters.AddWithValue("@_GUID", "");
						cmd.Parameters.AddWithValue("@_Number", juser.getTelMonitor());

						cmd.Parameters.AddWithValue("@_OriginalGUID", "");
						cmd.Parameters.AddWithValue("@_OriginalNumber", e164OriginalNumber);

						// execute the query
						rdr = cmd.ExecuteReader();

						// read the latest result; there might also be other results present
						if (rdr.Read())
						{
							bool tryAgainForTheRightResultSet = true;
							int OriginalUsersID = 0;
							int UsersID = 0;
							string TelActive = "";
							string UFN = "";

							while (tryAgainForTheRightResultSet)
							{
								try
								{
									// The same multi-result-set scan as in the user update. Fields
									// that were not found keep 0 or "".
									OriginalUsersID = rdr.GetInt32("OriginalUsersID_");
									UsersID = rdr.GetInt32("UsersID_");
									TelActive = rdr.GetString("TelActive_");
									UFN = rdr.GetString("UFN_");

									tryAgainForTheRightResultSet = false;
								}
								catch (Exception)
								{
									//there might be more result sets to read ..
									if (rdr.NextResult()) //.. if so, try again to read the latest
									{
										if (rdr.Read())
										{
											tryAgainForTheRightResultSet = true;
										}
										else
										{
											tryAgainForTheRightResultSet = false;
										}
									} //... if (rdr.NextResult()) //.. if none, end graciously
									else
									{
										tryAgainForTheRightResultSet = false;
									}
								} //... try ... catch ...

							} //... while (tryAgainForTheRightResultSet)

							//if we've arrived here, then the procedure call was successfull so we now can end the while loop
							successfullSP = true;
							usersID = UsersID;

							// The UDP event is sent only on this path, that is, after a row was
							// read. If TelActive is empty, the monitored number is used instead.
							// PICKED_CALL maps to the pickup event, and any other result maps to
							// the transfer event.
							logger.Info(String.Format("CALL JTS_EventCallTransferOrPickup_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' ) - OriginalUsersID = {8}, UsersID = {9}, TelActive = {10}, UFN = {11}",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  "",
									  juser.getTelMonitor(),
									  "",
									  e164OriginalNumber,
									  OriginalUsersID,
									  UsersID,
									  TelActive,
									  UFN
								  ));

							//udp message to BOSS
							JTUDPUtils.sendPbxCallHandlingEvent(UFN, OriginalUsersID, UsersID, (TelActive.Length > 0) ? TelActive : juser.getTelMonitor(), ((eventType == JTInnoCall.JCALL_RESULT.PICKED_CALL) ? JTUDPUtils.UDPEVENT_CALL_PICKUP : JTUDPUtils.UDPEVENT_CALL_TRANSFER) );
						}
						else
						{
							//if we've arrived here, then an unexpected result is returned from the SP
							successfullSP = true;
							logger.Info(String.Format("CALL JTS_EventCallTransferOrPickup_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' ) - FAILS without returning data;",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  "",
									  juser.getTelMonitor(),
									  "",
									  e164OriginalNumber
								  ));
						}
					} //... try
					catch (MySqlException dbe)
					{
						if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						{
							nTries++;
							if (nTries < 5)
							{
								logger.Info(String.Format("WARN: Deadlock found when trying to get lock (will retry - nTries = {8}) - CALL JTS_EventCallTransferOrPickup_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' )",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  "",
									  juser.getTelMonitor(),
									  "",
									  e164OriginalNumber,
									  nTries
								  ));
							}
							else
							{
								successfullSP = true;
								logger.Info(string.Format("ERROR: Deadlock found when trying to get lock (retries exhausted - nTries = {8}) - CALL JTS_EventCallTransferOrPickup_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' )",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  "",
									  juser.getTelMonitor(),
									  "",
									  e164OriginalNumber,
									  nTries
								  ));
							}
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock"))
						else
						{
							successfullSP = true;
							logger.Error(String.Format("EXCEPTION: CALL JTS_EventCallTransferOrPickup_Inno( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' );",
									  AppConfigReader.resellersUID,
									  AppConfigReader.clientsUID,
									  AppConfigReader.usersUID,
									  "********",
									  "",
									  juser.getTelMonitor(),
									  "",
									  e164OriginalNumber,
									  nTries
								  ), dbe);
						} //... if (dbe.Message.StartsWith("Deadlock found when trying to get lock") ... else ...
					}
					finally
					{
						//close the QUERY-stream output first if data has been returned and the stream is open
						if (rdr != null)
						{
							rdr.Close();
						}
						conn.Close();
					}

				} //... if (conn != null)
				else
				{
					nTries++;
				}
			} //... while (!successfullSP && nTries < 5)

			return usersID;
		} //... JTS_EventCallTransferOrPickup_Inno


		/// <summary>
		/// Does nothing when telNumber is null.
		/// </summary>
		private static void processTeams(string telNumber, int state)
		{
			if (telNumber != null)
			{
				logger.Info("processTeams - telNumber " + telNumber + " with state " + state);
				// Only state 0 counts as Available. Every other value is sent as Busy/InACall.
				if (state == 0)//Available
				{
					JTUDPUtils.sendUDPToTEAMSConnector(telNumber, "Available", "Available");
				}
				else //is unavailable for whatever reason
				{
					JTUDPUtils.sendUDPToTEAMSConnector(telNumber, "Busy", "InACall");
				}
			}
		}
	} //... class JTSRoutines
}
