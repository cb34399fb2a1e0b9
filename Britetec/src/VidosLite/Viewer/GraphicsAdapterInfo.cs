using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Britetec.Util;

namespace Britetec.VidosLite.Viewer
{
	/// <summary>
	/// Class to extract graphics adapter information used by VidosLite 
	/// </summary>
	public class GraphicsAdapterInfo
	{
		// Vendor ID for Intel. GPUs
		// https://learn.microsoft.com/en-us/windows-hardware/drivers/install/finding-vendor-and-device-ids
		public const uint IntelVendorId = 0x8086;

		/// <summary>
		/// Retrieves information about the graphics adapter described by the indices
		/// </summary>
		/// <param name="adapterIndex">Index of adapter: 0, 1, 2, ...</param>
		/// <param name="description">Pointer to store description as utf16 string</param>
		/// <param name="descriptionMaxLength">Maximum length in bytes of description argument. Try 64 or 258</param>
		/// <param name="vendorId">Pointer to store vendor ID</param>
		/// <param name="deviceId">Pointer to store device ID</param>
		/// <param name="subSysId">Pointer to store sub-system ID</param>
		/// <param name="revision">Pointer to store revision</param>
		/// <param name="dedicatedVideoMemory">Pointer to store dedicated video memory</param>
		/// <param name="dedicatedSystemMemory">Pointer to store dedicated system memory</param>
		/// <param name="sharedSystemMemory">Pointer to store shared system memory</param>
		/// <returns></returns>
		[DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool getDxgiAdapterDescription(
			uint adapterIndex,
			IntPtr description,
			ulong descriptionMaxLength,
			ref uint vendorId,
			ref uint deviceId,
			ref uint subSysId,
			ref uint revision,
			ref uint dedicatedVideoMemory,
			ref uint dedicatedSystemMemory,
			ref uint sharedSystemMemory);

		// Maximum length of adapter description in bytes
		const ulong maxDescriptionLength = 256;

		// Maximum length of device name in bytes
		// Device name is 32 chars, so 64 bytes are required
		const ulong maxDeviceNameLength = 64;

		/// <summary>
		/// Retrieves the associated device name and monitor reference flag.
		/// Output since 2 can be mapped onto one device, but appear as 2 outputs for the 
		/// operating system.
		/// </summary>
		/// <param name="adapterIndex">Index of adapter: 0, 1, 2, ...</param>
		/// <param name="outputIndex">Index of output: 0, 1, 2, ...</param>
		/// <param name="deviceName">Pointer to store device name</param>
		/// <param name="deviceNameMaxLength">Maximum length of device name, try 64</param>
		/// <param name="attachedToDesktop">Pointer to be updated if a monitor is attached to the desktop</param>
		/// <returns></returns>
		[DllImport("unmanaged.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern bool getDxgiOutputDescription(
			uint adapterIndex,
			uint outputIndex,
			IntPtr deviceName,
			ulong deviceNameMaxLength,
			ref bool attachedToDesktop);

		private string m_description = string.Empty;
		private uint m_vendorID = 0;
		private uint m_deviceID = 0;

		public GraphicsAdapterInfo(string description, uint vendorID, uint deviceID)
		{
			m_description = description;
			m_vendorID = vendorID;
			m_deviceID = deviceID;
		}

		/// <summary>
		/// Queries the GraphicsAdapterInfo records for the current system. This records name, vendor and device ID,
		/// and dedicated/shared memory. It also logs detailed informatio on vendor/device IDs, and memory statistics.
		/// </summary>
		/// <returns>List of queried </returns>
		public static List<GraphicsAdapterInfo> QueryGraphicsAdapterInfos()
		{
			List<GraphicsAdapterInfo> adapterInfos = new List<GraphicsAdapterInfo>();
            
            try 
			{
				// Two extra bytes beyond the maximum leave room for a UTF-16 terminator.
				var bufferDescription = new byte[maxDescriptionLength + 2];
                
                unsafe
                {
					fixed (byte* bufferDescriptionFixed = bufferDescription)
					{
					    uint currentAdapterIndex = 0;
						uint currentVendorID = 0;
						uint currentDeviceID = 0;
						uint currentSubSysID = 0;
						uint currentRevision = 0; 
						uint currentDedicatedVideoMemory = 0; 
						uint currentDedicatedSystemMemory = 0; 
						uint currentSharedSystemMemory = 0;

						// Adapters are enumerated by index until the native call returns false.
						while (getDxgiAdapterDescription(
                                currentAdapterIndex,
                                (IntPtr)bufferDescriptionFixed,
                                (ulong)bufferDescription.Length,
                                ref currentVendorID,
                                ref currentDeviceID,
                                ref currentSubSysID,
                                ref currentRevision,
                                ref currentDedicatedVideoMemory,
                                ref currentDedicatedSystemMemory,
                                ref currentSharedSystemMemory))
						{
							//
							// Convert bufferDescription from utf16 to string
							//
							StringBuilder descriptionBuilder = new StringBuilder();

							// Only the low byte of each two-byte UTF-16 unit is taken. The loop
							// stops at the first zero.
							for (int i = 0; i < bufferDescription.Length; i += 2)
							{
								char currentChar = (char)bufferDescription[i];

								if (currentChar == '\0')
									break;
								else
									descriptionBuilder.Append(currentChar);
							}

							GraphicsAdapterInfo graphicsAdapterInfo = new GraphicsAdapterInfo(descriptionBuilder.ToString(),
								currentVendorID, currentDeviceID);

							adapterInfos.Add(graphicsAdapterInfo);

							Logger.Log(Logger.LogType.Info, "Adapter {0}: {1}, VendorID: 0x{2:X}, DeviceID: 0x{3:X}, SubSysID: 0x{4:X}, Revision: 0x{5:X}, DedicatedVideoMemory: {6} MB, DedicatedSystemMemory: {7} MB, SharedSystemMemory: {8} MB",
								currentAdapterIndex,
								graphicsAdapterInfo.Description,
								currentVendorID,
								currentDeviceID,
								currentSubSysID,
								currentRevision,
								currentDedicatedVideoMemory / 1048576,
								currentDedicatedSystemMemory / 1048576,
								currentSharedSystemMemory / 1048576);


							// A new name buffer is allocated per adapter, and outputs are
							// enumerated until the call returns false.
							var bufferDeviceName = new byte[maxDeviceNameLength + 2];

							fixed (byte* bufferDeviceNameFixed = bufferDeviceName)
							{
								uint currentOutputIndex = 0;
								bool attachedToDesktop = false;

								while (getDxgiOutputDescription(
									currentAdapterIndex,
                                    currentOutputIndex,
									(IntPtr)bufferDeviceNameFixed,
									(ulong)bufferDeviceName.Length,
									ref attachedToDesktop))
								{
									//
									// Convert bufferDeviceName from utf16 to string
									//
									StringBuilder deviceNameBuilder = new StringBuilder();

									for (int i = 0; i < bufferDeviceName.Length; i += 2)
									{
										char currentChar = (char)bufferDeviceName[i];

										if (currentChar == '\0')
											break;
										else
											deviceNameBuilder.Append(currentChar);
									}

									Logger.Log(Logger.LogType.Info, "  Output {0}: {1}, Monitor attached: {2}", 
										currentOutputIndex,
										deviceNameBuilder.ToString(),
										attachedToDesktop);

									currentOutputIndex++;
								}
							}

							currentAdapterIndex++;
						}

					}
                }
            }
			catch (Exception e)
			{
				// Any failure is logged, and the adapters collected up to that point are still
				// returned.
				Logger.Log(Logger.LogType.Error, "Failed to get graphics adapter info: {0}", e.ToString());
			}

			return adapterInfos;
		}

		/// <summary>
		/// Checks the current graphics adapter information.
		/// Specifically checks if Intel iGPU is being used together with another GPU.
		/// In this case DXVA recommends disabling Intel iGPU in Device Manager, because
		/// otherwise the performance of hardware decoding is significantly harmed.
		/// </summary>
		public static void CheckGraphicsAdapters()
		{
			List<GraphicsAdapterInfo> adapterInfos = QueryGraphicsAdapterInfos();

			bool hasIntel = false;

			foreach (var adapterInfo in adapterInfos)
			{
				if (adapterInfo.isIntel_iGPU())
				{
					hasIntel = true;
					break;
				}
			}

			// Intel iGPU plus one other GPU
			if (hasIntel && adapterInfos.Count > 2)
			{
				MyMessageBox.Show("Intel iGPU and other GPUs are active on this computer.\nUse Windows device manager to disable Intel iGPU for full decoding performance.",
					"Conflict in GPU combination", MessageBoxButtons.OK, null, 20);
			}
		}

		/// <summary>
		/// Checks if this GraphicsAdapterInfo is identified as Intel iGPU.
		/// Used Intel Vendor ID, and then excludes Arc GPUs. Some Intel Arc GPUs have
		/// "Intel(R) Core iG" in their description, and we do not consider those 
		/// as iGPUs.
		/// </summary>
		/// <returns>True if considered as iGPU</returns>
		public bool isIntel_iGPU()
		{
			// An adapter counts as an iGPU only with the Intel vendor ID, "intel" in the
			// description and no "arc" anywhere in it. All matches ignore case.
			int intelIndex = this.m_description.IndexOf("intel", StringComparison.OrdinalIgnoreCase);
			int arcIndex = this.m_description.IndexOf("arc", StringComparison.OrdinalIgnoreCase);

			return this.m_vendorID == IntelVendorId && intelIndex > -1 && arcIndex == -1;
		}

		public string Description
		{
			get { return m_description; }
		}

		public uint VendorID
		{
			get { return m_vendorID; }
		}

		public uint DeviceID
		{
			get { return m_deviceID; }
		}
	}
}
