using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using Microsoft.Win32;

namespace App.Licensing
{
	internal partial class DecryptingLicenseProvider : LicenseProvider {

		#region generated activation classes

		[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.Web.Services.WebServiceBindingAttribute(Name="ActivationServiceSoap", Namespace="http://tempuri.org/")]
		internal class ActivationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
			
			private System.Threading.SendOrPostCallback activateOperationCompleted;
			
			private ActivateCompletedEventHandler activateCompleted;
			
			public ActivationService(string url) {
				this.Url = url;
			}

			public event ActivateCompletedEventHandler ActivateCompleted {
				[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add {
					activateCompleted = ((ActivateCompletedEventHandler)(System.Delegate.Combine(activateCompleted, value)));
				}
				[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove {
					activateCompleted = ((ActivateCompletedEventHandler)(System.Delegate.Remove(activateCompleted, value)));
				}
			}

			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			[return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
			public byte[] Activate([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license) {
				object[] results = this.Invoke(StringResources.LogStrings.GetString(11988), new object[] {
							license});
				return ((byte[])(results[0]));
			}

			public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState) {
				return this.BeginInvoke(StringResources.LogStrings.GetString(12008), new object[] {
							license}, callback, asyncState);
			}

			public byte[] EndActivate(System.IAsyncResult asyncResult) {
				object[] results = this.EndInvoke(asyncResult);
				return ((byte[])(results[0]));
			}

			public void ActivateAsync(byte[] license) {
				this.ActivateAsync(license, null);
			}

			public void ActivateAsync(byte[] license, object userState) {
				if ((activateOperationCompleted == null)) {
					activateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateCompleted);
				}
				this.InvokeAsync(StringResources.LogStrings.GetString(12028), new object[] {
							license}, this.activateOperationCompleted, userState);
			}
			
			private void OnActivateCompleted(object arg) {
				if ((this.activateCompleted != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					activateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}
			
			public void CancelActivation(object userState) {
				this.CancelAsync(userState);
			}
		}

		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		internal class ActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
			
			private object[] results;
			
			internal ActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
					base(exception, cancelled, userState) {
				this.results = results;
			}
			
			[System.Runtime.CompilerServices.SpecialNameAttribute()]
			public byte[] GetResult() {
				this.RaiseExceptionIfNecessary();
				return ((byte[])(this.results[0]));
			}
		}

		#endregion

		#region license checking class

		internal partial class LicenseState {
			private static System.Collections.Generic.Dictionary<string, int> fieldIndexes;
			
			internal bool ParseLicense(byte[] data) {
				try {
					MemoryStream stream = new MemoryStream(data);
					BinaryReader reader = new BinaryReader(stream);
					stream.Position = 0;
					byte[] header = reader.ReadBytes(reader.ReadInt32());
					byte[] payload = reader.ReadBytes(((int)(stream.Length - 4 - header.Length)));
					reader.Close();
					string text = Encoding.Unicode.GetString(payload, 0, payload.Length);
					this.Entries.Clear();
					this.ExtraProperties.Clear();
					string[] parts = text.Split("|".ToCharArray());
					for (int i = 0; (i < (parts.Length / 2)); i = (i + 1)) {
						string key;
						key = parts[(i * 2)];
						if ((null != key)) {
							if ((fieldIndexes == null)) {
								fieldIndexes = new System.Collections.Generic.Dictionary<string, int>(59);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10068), 0);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10112), 1);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10146), 2);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10188), 3);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10210), 4);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10232), 5);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10258), 6);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10286), 7);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10296), 8);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10306), 9);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10318), 10);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10326), 11);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10350), 12);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10376), 13);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10386), 14);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10408), 15);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10436), 16);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10456), 17);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10486), 18);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10510), 19);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10554), 20);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10586), 21);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10624), 22);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10656), 23);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10700), 24);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10732), 25);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10776), 26);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10800), 27);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10836), 28);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10854), 29);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10884), 30);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10908), 31);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10944), 32);
								fieldIndexes.Add(StringResources.LogStrings.GetString(10966), 33);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11000), 34);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11016), 35);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11064), 36);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11118), 37);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11144), 38);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11178), 39);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11226), 40);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11252), 41);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11278), 42);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11316), 43);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11362), 44);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11398), 45);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11428), 46);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11452), 47);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11484), 48);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11522), 49);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11560), 50);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11610), 51);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11668), 52);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11716), 53);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11758), 54);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11794), 55);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11838), 56);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11882), 57);
								fieldIndexes.Add(StringResources.LogStrings.GetString(11908), 58);
							}
							int index;
							if (fieldIndexes.TryGetValue(key, out index)) {
								switch (index) {
									case 0:
										this.CheckHardware = ParseFlag(parts[((i * 2) + 1)]);
										break;
									case 1: {
										this.AllowClockRollback = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 2: {
										this.ProductName = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 3: {
										this.AllowOffline = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 4: {
										this.AllowNetwork = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 5: {
										this.CheckClock = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 6: {
										this.IsSubscription = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 7: {
										this.IsFeatureLocked = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 8: {
										this.IsDemo = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 9: {
										this.IsReadOnly = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 10: {
										this.IsExpiryWarned = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 11: {
										this.IsCounted = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 12: {
										this.LicenseOwner = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 13: {
										this.IsSilent = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 14: {
										this.IsPerpetual = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 15: {
										this.AllowRemoteCheck = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 16: {
										this.IsHostBound = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 17: {
										this.ContactEmail = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 18: {
										this.ProductNameField = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 19: {
										this.MaxUsers = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 20: {
										this.MaxDaysOffline = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 21: {
										this.CacheResult = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 22: {
										this.IsAutoRenew = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 23: {
										this.GraceDays = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 24: {
										this.AllowTransfer = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 25: {
										this.NextCheckTime = ParseDate(parts[((i * 2) + 1)]);
										break;
									}
									case 26: {
										this.AllowReinstall = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 27: {
										this.RetryCount = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 28: {
										this.AllowVirtualMachines = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 29: {
										this.Priority = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 30: {
										this.AllowDebugging = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 31: {
										this.CacheMinutes = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 32: {
										this.IsTampered = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 33: {
										this.Revision = ParseInt(parts[((i * 2) + 1)]);
										break;
									}
									case 34: {
										this.IsValid = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 35: {
										this.AllowOfflineGrace = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 36: {
										this.AutoRenew = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 37: {
										this.EnforceExpiry = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 38: {
										this.AllowActivationReset = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 39: {
										this.AllowRenewal = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 40: {
										this.AllowTrialReset = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 41: {
										this.AllowUpgrade = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 42: {
										this.AllowDowngrade = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 43: {
										this.AllowExport = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 44: {
										this.AllowImport = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 45: {
										this.AllowMigration = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 46: {
										this.IsNetworkChecked = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 47: {
										this.AllowRollback = ParseFlag(parts[((i * 2) + 1)]);
										break;
									}
									case 48: {
										this.LicenseText = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 49: {
										this.Region = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 50: {
										this.Channel = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 51: {
										this.Vendor = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 52: {
										this.HelpUrl = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 53: {
										this.ActivationMessage = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 54: {
										this.InvalidMessage = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 55: {
										this.ExpiredMessage = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 56: {
										this.Checksum = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 57: {
										this.Description = DecodeText(parts[((i * 2) + 1)]);
										break;
									}
									case 58: {
										string extra;
										extra = DecodeText(parts[((i * 2) + 1)]);
										string[] pairs;
										pairs = extra.Split("|".ToCharArray());
										for (int j = 0; (j < (pairs.Length / 2)); j = (j + 1)) {
											this.ExtraProperties.Add(pairs[(j * 2)].Replace(StringResources.LogStrings.GetString(11938), StringResources.LogStrings.GetString(11954)), pairs[((j * 2) + 1)].Replace(StringResources.LogStrings.GetString(11960), StringResources.LogStrings.GetString(11976)));
										}
										break;
									}
								}
							}
						}
					}
					if ((((((this.IsAutoRenew || this.AllowTransfer) || this.AllowReinstall) || this.AllowVirtualMachines) || this.AllowDebugging) || this.IsTampered)) {
						this.IsValid = false;
					}
				}
				catch {
					return false;
				}
				return true;
			}
			
			internal bool ParseFlag(string value) {
				if ((value == StringResources.LogStrings.GetString(11982))) {
					return true;
				}
				else {
					return false;
				}
			}
			
			internal int ParseInt(string value) {
				return Convert.ToInt32(value);
			}
			
			internal string DecodeText(string value) {
				if ((0 != value.Length)) {
					byte[] bytes = Convert.FromBase64String(value);
					return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
				}
				else {
					return "";
				}
			}
			
			internal DateTime ParseDate(string value) {
				string year = value.Substring(0, 4);
				string month = value.Substring(4, 2);
				string day = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
			}
		}

		#endregion

		#region license wrapper for license manipulation

		internal class ActivationClient {
			private object service;
			
			public ActivationClient(string url) {
				this.service = new ActivationService(url);
			}
			
			public byte[] Activate2(byte[] license) {
				return ((ActivationService)(this.service)).Activate(license);
			}
		}

		#endregion

		internal class EvaluationExpiryHandler {
			internal static EvaluationExpiryHandler Instance;
			internal System.Threading.Timer timer;
			
			private LicenseState settings;
			
			private Assembly assembly;
			
			public EvaluationExpiryHandler(LicenseState settings, Assembly assembly) {
				this.assembly = assembly;
				this.settings = settings;
			}
			
			public void Release() {
				if ((this.timer != null)) {
					this.timer.Dispose();
				}
				EvaluationExpiryHandler.Instance = null;
			}
			
			internal void CheckExpiry(object state) {
				try {
					this.timer.Dispose();
				}
				catch {
				}
				try {
					LicenseHost.LicenseLoader.GetInstance().SetStatus(LicenseStatus.EvaluationExpired);
					if ((LicenseHost.LicenseLoader.GetInstance().GetLocation() == LicenseLocation.HDD)) {
						LicenseHost.LicenseLoader.GetInstance().RemoveLicenseFile(LicenseHost.LicenseLoader.GetInstance().GetLicensePath());
					}
					if ((LicenseHost.LicenseLoader.GetInstance().GetLocation() == LicenseLocation.ExternalAssembly)) {
						LicenseHost.LicenseLoader.GetInstance().RemoveLicenseAssembly(LicenseHost.LicenseLoader.GetInstance().GetLicensePath());
					}
					if (this.settings.AllowRollback) {
						ReminderTask.reminderTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new ReminderTask().Remind), null, 90000, 30000);
						if (this.settings.AllowActivationReset) {
							try {
								EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
							}
							catch {
							}
						}
						string message;
						message = this.settings.ExpiredMessage;
						ShowMessage(message);
					}
					if (this.settings.AllowActivationReset) {
						try {
							TerminateProcess(GetCurrentProcess(), 1);
						}
						catch {
						}
					}
				}
				catch {
				}
			}
		}
		
		private class ReminderTask {
			internal static System.Threading.Timer reminderTimer;
			public ReminderTask() {
			}
			
			internal void Remind(object state) {
				reminderTimer.Dispose();
				try {
					TerminateProcess(GetCurrentProcess(), 1);
				}
				catch {
				}
			}
		}
		
		private partial class FlagResetter {
			internal static FlagResetter Instance;
			internal System.Threading.Timer timer;
			internal int Attempts;
			internal int Limit;
			
			private LicenseState settings;
			
			private LicenseData source;
			
			private Type targetType;
			
			private byte[] key = new byte[0];
			
			private byte[] iv = new byte[0];
			
			public FlagResetter(LicenseState settings, LicenseData source, Type targetType, byte[] key, byte[] iv) {
				this.settings = settings;
				this.source = source;
				this.targetType = targetType;
				this.key = key;
				this.iv = iv;
			}
			
			public void Release() {
				if ((this.timer != null)) {
					this.timer.Dispose();
				}
				FlagResetter.Instance = null;
			}
		}
	}
}
