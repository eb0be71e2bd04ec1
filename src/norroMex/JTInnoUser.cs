using System.Collections.Generic;
using System.Text;
namespace norroMex
{
	/// <summary>
	/// Wraps one PBX user from the Innovaphone API with the connector's own state: the database
	/// UsersID, the PBX handle and the calls seen so far, keyed by an int.
	/// </summary>
	public class JTInnoUser
	{
		public InnovaphoneV11PBX.UserInfo iuser;

		public int usersID = 0;
		public int innoHandle = 0;
		public Dictionary<int, JTInnoCall> knownCalls = new Dictionary<int, JTInnoCall>();

		/// <summary>
		/// Effective monitoring prefix — resolved once at construction from config flags.
		/// Priority: monitoring_useNodeNum → monitoring_useNumberFormatMonitoring → "".
		/// </summary>
		public string monitoringPrefix { get; set; }

		/// <summary>
		/// Effective E.164 (Telephone Number) for monitoring.
		/// Computed once at construction from <see cref="monitoringPrefix"/> and iuser.e164.
		/// If the prefix is a known key in <see cref="AppConfigReader.prefixMap"/>,
		/// the mapped value is prepended; otherwise the prefix itself is prepended.
		/// </summary>
		public string e164Number { get; set; }

		/// <summary>
		/// Resets usersID and innoHandle to 0 and starts with no known calls. The prefix and the
		/// number are computed here from the configuration as it stands now.
		/// </summary>
		public JTInnoUser(InnovaphoneV11PBX.UserInfo u)
		{
			iuser = u;
			usersID = 0;
			innoHandle = 0;
			knownCalls = new Dictionary<int, JTInnoCall>();
			// Compute monitoring prefix once from config priority chain
			if (AppConfigReader.monitoring_useNodeNum)
			{
				// monitoring_useNodeNum wins over the number-format setting. If both flags are
				// off, the prefix is empty and the number is used unchanged.
				monitoringPrefix = u.nodenum;
			}
			else if (AppConfigReader.monitoring_useNumberFormatMonitoring)
			{
				monitoringPrefix = AppConfigReader.numberFormatMonitoring_PrefixPBXNumbers;
			}
			else
			{
				monitoringPrefix = "";
			}

			// Compute E.164 for monitoring once — prefix-mapped if found in map, else concatenated raw
			e164Number = ResolveE164Number(monitoringPrefix, u.e164);
		}

		/// <summary>
		/// Returns the telephone number used for monitoring.
		/// </summary>
		public string getTelMonitor()
		{
			// This recomputes from iuser.e164 on every call instead of returning e164Number, so it
			// picks up later changes to iuser.e164 or to prefixMap.
			return ResolveE164Number(monitoringPrefix, iuser.e164);
		}

	/// <summary>
	/// Resolves an E.164 number by prepending the prefix to the number.
	/// If the prefix is found in the configured prefix map, the mapped value is prepended instead.
	/// </summary>
	private static string ResolveE164Number(string prefix, string e164)
	{
		// A null or empty prefix returns e164 untouched. The map is not consulted.
		if (string.IsNullOrEmpty(prefix)) return e164;
		string mappedPrefix = null;
		// A null prefixMap counts as no match. For example, prefix "9" with map {"9" -> "0049"}
		// and e164 "123" gives "0049123". With no entry for "9" the result is "9123".
		if (AppConfigReader.prefixMap?.TryGetValue(prefix, out mappedPrefix) == true) return mappedPrefix + e164;
		return prefix + e164;
	}

		/// <summary>
		/// Sends call state update, optionally updating the user in the database first.
		/// </summary>
		public void updateStatus(int sendState)
		{
			//user update
			if (AppConfigReader.monitoring_updateUserAlways)
			{
				// When the flag is set, the user row is written before the status event, so the
				// status update refers to up-to-date user data.
				JTSRoutines.JTS_UserUpdateUser_Inno2(this);
			}

				// Runs whether or not the user update above ran.
				JTSRoutines.JTS_EventTelephoneStatus_Inno(this, sendState);
		}

		/// <summary>
		/// Returns a formatted string of all details for this user.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			//innovaphone API object
			sb.Append("INNO_FIELDS (user) { ");
			sb.Append("guid = " + iuser.guid);
			sb.Append(", cn = " + iuser.cn);
			sb.Append(", dn = " + iuser.dn);
			sb.Append(", e164 = " + iuser.e164);
			sb.Append(", active = " + iuser.active.ToString());
			sb.Append(", alert = " + iuser.alert.ToString());
			sb.Append(", cfg = " + iuser.cfg.ToString());
			sb.Append(", cfgSpecified = " + iuser.cfgSpecified.ToString());
			sb.Append(", channel = " + iuser.channel.ToString());
			sb.Append(", domain = " + iuser.domain);
			sb.Append(", fake = " + iuser.fake);
			// email, groups, info and presence may be null and are printed as NULL markers.
			// h323email and the other value fields are formatted without a null check.
			if (iuser.email != null)
			{
				for (int i = 0; i < iuser.email.Length; i++)
				{
					sb.Append(", email[" + i.ToString() + "] = " + iuser.email[i]);
				}
			}
			else { sb.Append(", email == NULL"); }
			if (iuser.groups != null)
			{
				for (int i = 0; i < iuser.groups.Length; i++)
				{
					JTInnoGroup jg = new JTInnoGroup(iuser.groups[i]);
					sb.Append(", groups[" + i.ToString() + "] = " + jg.ToString());
				}
			}
			else { sb.Append(", groups == NULL"); }
			sb.Append(", h323 = " + iuser.h323);
			sb.Append(", h323email = " + iuser.h323email.ToString());
			if (iuser.info != null)
			{
				for (int i = 0; i < iuser.info.Length; i++)
				{
					JTInnoInfo ji = new JTInnoInfo(iuser.info[i]);
					sb.Append(", info[" + i.ToString() + "] = " + ji.ToString());
				}
			}
			else { sb.Append(", user.info == NULL"); }
			sb.Append(", loc = " + iuser.loc);
			sb.Append(", node = " + iuser.node);
			sb.Append(", nodenum = " + iuser.nodenum);
			sb.Append(", object = " + iuser.@object);
			if (iuser.presence != null)
			{
				sb.Append(", presence.status = " + iuser.presence.status.ToString());
				sb.Append(", presence.activity = " + iuser.presence.activity.ToString());
				sb.Append(", presence.activitySpecified = " + iuser.presence.activitySpecified.ToString());
				sb.Append(", presence.note = " + iuser.presence.note);
			}
			else { sb.Append(", user.presence == NULL"); }
			sb.Append(", state = " + iuser.state.ToString());
			sb.Append(", type = " + iuser.type);

			//connector object
			sb.Append(", PELLETIX_FIELDS (JTInnoUser) { usersID = " + usersID.ToString());
			sb.Append(", innoHandle = " + innoHandle.ToString());
			sb.Append(", monitoringPrefix = " + monitoringPrefix);
			sb.Append(", knownCalls.Count = " + knownCalls.Count.ToString());
			sb.Append(", e164Number = " + e164Number);
			sb.Append(" } }");

			return sb.ToString();
		}
	} //... class JTInnoUser
} //... namespace norroMex
