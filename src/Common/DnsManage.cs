/*
 * Wraps DNS lookups (an address for a host name, the host name for an address, the local host
 * name) and a check of whether the current Windows user holds the Administrator role. The methods
 * share no state. Each catches its own exceptions, passes the message to CreateDebug.WriteLine at
 * TraceLevel.Error and returns a fallback instead of throwing, but the fallbacks differ: null,
 * string.Empty or LogonUserResult.Error.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using System.Net;

namespace EvvoDex.Template.Common
{
	public static class DnsManage
	{
		/// <summary>
		/// 自分のIP取得
		/// </summary>
		/// <param name="hostName">ホスト名</param>
		/// <returns>取得できた自IP,エラーの場合はnull</returns>
		public static string GetMyIP(string hostName)
		{
			if(string.IsNullOrEmpty(hostName))
				return null;

			string myIP = string.Empty;
			
			try
			{
				IPAddress[] adrList = Dns.GetHostAddresses(hostName);
                
				// Each pass overwrites myIP, so the last address in the list wins: with two
				// addresses the second one's text is returned, and an empty list leaves
				// string.Empty.
				foreach(IPAddress address in adrList)
				{
					myIP = address.ToString();
				}
			}
			catch (Exception Err)
			{
                CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyIP()Error!!! {0}", Err.Message);
				// Null marks a failed lookup, unlike the string.Empty left by an empty address
				// list.
				myIP = null;
			}
			return myIP;
		}

		public static string GetMyFullName(string ip)
		{
			if(string.IsNullOrEmpty(ip)) return null;

			IPHostEntry hostEntry = null;
			try
			{
				hostEntry = Dns.GetHostEntry(ip);
			}
			catch(Exception err)
			{
                CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyFullName()Error!!! {0}", err.Message);
			}
			// A failed lookup returns string.Empty here, while an empty ip returns null.
			string fullName	= string.Empty;
			if(hostEntry != null) fullName = hostEntry.HostName;
			return fullName;
		}

		/// <summary>
		/// ホスト名取得
		/// </summary>
		/// <returns>取得できた場合はホスト名,エラーの場合はString.Empty</returns>
		public static string GetMyHostInfo()
		{
			string hostName = string.Empty;
			try
			{
				hostName = Dns.GetHostName();
			}
			catch(Exception err)
			{
                CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyHostInfo()Error!!! {0}", err.Message);
			}

			return hostName;
		}
		
		/// <summary>
		/// 管理者権限のチェック
		/// </summary>
		/// <returns>ログオンユーザの結果</returns>
		public static LogonUserResult CheckAdmin()
		{
			try
			{
				// The policy is set for the whole app domain before Thread.CurrentPrincipal is
				// read, so that the principal can be a WindowsPrincipal.
				AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
			}
			catch(Exception ep)
			{
                CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::CheckAdmin() SetPrincipalPolicy Error!!! {0}", ep.Message);
				return LogonUserResult.Error;
			}
			WindowsPrincipal p = null;
			try
			{
				// If the principal is not a WindowsPrincipal this cast throws, and the method
				// returns Error instead of guessing a role.
				p = (WindowsPrincipal)Thread.CurrentPrincipal;
			}
			catch(Exception ep)
			{
                CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::CheckAdmin() CurrentPrincipal Error!!! {0}", ep.Message);
				return LogonUserResult.Error;
			}
			bool currentInRoleAdmin	= p.IsInRole(WindowsBuiltInRole.Administrator);
			if(currentInRoleAdmin)
			{
				// 管理者権限で実行している
				return LogonUserResult.Admin;
			}
			else
			{
				// ユーザー権限
				return LogonUserResult.Normal;
			}
		}
	}
}
