/*
 * Filters window messages before Windows Forms dispatches them, where returning true drops a
 * message. Messages 0x201–0x20D are dropped or passed as a single setting derived from Config
 * decides. Messages 0x100–0x101 are dropped unless their WParam is in a fixed allowed set. Every
 * other message passes through.
 */
using System.Collections.Generic;

namespace Britetec.VidosLite.Viewer
{
	public class MonitorWallFilter : System.Windows.Forms.IMessageFilter
	{
		bool BlockAllMouseMessages 
		{
			get
			{
				// The two Config values are read on first access only, and the result is cached
				// for this instance. Blocking holds only when both values equal 0.
				if (!m_blockAllMouseMessagesInitialized)
				{
					m_blockAllMouseMessages = Config.GetInt32("inWinPTZMode", 0) == 0 && Config.GetUInt32("contextMenuMode", 0) == 0;
					m_blockAllMouseMessagesInitialized = true;
				}

				return m_blockAllMouseMessages;
			}
		}
		public bool PreFilterMessage(ref System.Windows.Forms.Message m)
		{
			if(m.Msg>=0x201 && m.Msg<=0x20d)
			{
				return BlockAllMouseMessages;
			}
			if (m.Msg >= 0x0100 && m.Msg <= 0x0101)
			{
				// The allowed set is built once and shared by all instances. Only its keys are
				// checked, so the stored true values are never read.
				if (s_keyCodes == null)
				{
					s_keyCodes = new System.Collections.Generic.SortedDictionary<int, bool>();
					s_keyCodes[0x08]= true;
					s_keyCodes[0x09]= true;
					s_keyCodes[0x0D]= true;
					s_keyCodes[0x10]= true;
					s_keyCodes[0x11]= true;
					s_keyCodes[0x13]= true;
					s_keyCodes[0x1B]= true;
					s_keyCodes[0x20]= true;
					s_keyCodes[0x21]= true;
					s_keyCodes[0x22]= true;
					s_keyCodes[0x23]= true;
					s_keyCodes[0x24]= true;
					s_keyCodes[0x25]= true;
					s_keyCodes[0x26]= true;
					s_keyCodes[0x27]= true;
					s_keyCodes[0x28]= true;
					s_keyCodes[0x2E]= true;
					s_keyCodes[0x6B]= true;
					s_keyCodes[0x6D]= true;
					s_keyCodes[0xBB]= true;
					s_keyCodes[0xBD]= true;
				}
				if (s_keyCodes.ContainsKey(m.WParam.ToInt32()))
				{
					return false;
				}
				return true;
			}
			return false;
		}
		static System.Collections.Generic.SortedDictionary<int, bool> s_keyCodes;
		bool m_blockAllMouseMessagesInitialized = false;
		bool m_blockAllMouseMessages = true;
	}
}
