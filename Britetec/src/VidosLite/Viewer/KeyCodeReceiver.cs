/*
 * Base class for key-code consumers. It owns a static table, shared by every instance, that maps
 * two-digit hardware key indexes to logical key values. The first receiver constructed builds the
 * table from the keyboard/upsideDown config. Subclasses implement SendEvent and call
 * KeyCodeToValue to read logical keys. FlipKeyboard switches between the normal and upside-down
 * tables and persists the choice; index 13 maps to 87 only in the upside-down table, so that entry
 * serves as the orientation test.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Britetec.VidosLite.Viewer
{
	//
	// Helper fuer Tastaturverarbeitung in Monitorwand (IP-Matrix)
	//
	public abstract class KeyCodeReceiver
	{
		/// <summary>
		/// Static, so a flip made through one receiver changes the keys seen by all of them.
		/// </summary>
		private static Dictionary<int, int> s_kbdLayout; // cache in the form: (HW index: key value)

		public abstract bool SendEvent(string keyCode);

		private StringBuilder m_tempKeyIndex = new StringBuilder("00");

		//
		// implementierung der Trivialperipherie in ABC Klasse
		//
		protected KeyCodeReceiver()
		{
			if (s_kbdLayout == null)
			{
				s_kbdLayout = new Dictionary<int, int>();
				AssignKeyValues(Config.GetBool("keyboard/upsideDown", false) );
			}
		}

		public void FlipKeyboard()
		{
			// The next orientation is the opposite of the current one, judged by index 13.
			bool nextUpsideDown = (s_kbdLayout[13] == 87) ? false : true;
			AssignKeyValues(nextUpsideDown);
			Config.SetBool("keyboard/upsideDown", nextUpsideDown, false);
		}

		public bool IsUpsideDown()
		{
			return (s_kbdLayout[13] == 87);
		}

		// Translate physical key into logical key with respect to the current upsideDown state
		public string LogicalKeyIndex(string hwKeyIndex)
		{
			// In upside-down mode a two-digit index is mirrored to 100 minus itself, for example
			// 13 becomes 87 and 36 becomes 64. Indexes whose first two characters are not both
			// digits are returned unchanged.
			if ( (s_kbdLayout[13] == 87) && (char.IsDigit(hwKeyIndex[0])) && (char.IsDigit(hwKeyIndex[1])) )
			{
				m_tempKeyIndex.Clear();
				m_tempKeyIndex.AppendFormat("{0}", 100-Convert.ToInt32(hwKeyIndex));
				return m_tempKeyIndex.ToString();
			}
			else
				return hwKeyIndex;
		}

		protected int KeyCodeToValue(string kbdMessage)
		{
			// For K+36, characters 2–3 give index 36. An index missing from the table, such as 33,
			// makes the dictionary lookup throw.
			int keyId = Convert.ToInt32(kbdMessage.Substring(2, 2));
			return s_kbdLayout[keyId];
		}

		protected static void AssignKeyValues(bool upsideDown)
		{
			// Upside down, each function key maps to 100 minus its index (13 to 87), while the
			// digit keys are rearranged, for example 35 to 0 and 44 to 9.
			if (upsideDown)
				{
				s_kbdLayout[13] = 87;
				s_kbdLayout[14] = 86;
				s_kbdLayout[15] = 85;
				s_kbdLayout[16] = 84;
				s_kbdLayout[17] = 83;	

				s_kbdLayout[31] = 69;
				s_kbdLayout[32] = 68;
				s_kbdLayout[34] = 66;
				s_kbdLayout[35] = 0;
				s_kbdLayout[36] = 64;	
				
				s_kbdLayout[38] = 62;
				s_kbdLayout[39] = 61;
				s_kbdLayout[41] = 59;
				s_kbdLayout[42] = 58;	
				
				s_kbdLayout[44] = 9;
				s_kbdLayout[45] = 8;
				s_kbdLayout[46] = 7;
				s_kbdLayout[48] = 52;
				s_kbdLayout[49] = 51;
				
				s_kbdLayout[51] = 49;
				s_kbdLayout[52] = 48;
				s_kbdLayout[54] = 6;
				s_kbdLayout[55] = 5;
				s_kbdLayout[56] = 4;		// 4, 5, 6
				
				s_kbdLayout[58] = 42;
				s_kbdLayout[59] = 41;
				s_kbdLayout[61] = 39;
				s_kbdLayout[62] = 38;	
				
				s_kbdLayout[64] = 3;
				s_kbdLayout[65] = 2;
				s_kbdLayout[66] = 1;
				s_kbdLayout[68] = 32;	
				
				s_kbdLayout[69] = 31;
				s_kbdLayout[83] = 17;
				s_kbdLayout[84] = 16;
				s_kbdLayout[85] = 15;
				s_kbdLayout[86] = 14;
				s_kbdLayout[87] = 13;	
			}
			else
			{
				// Normal orientation maps function keys to themselves. Digits come from 34–36
				// (1–3), 44–46 (4–6), 54–56 (7–9) and 65 (0).
				s_kbdLayout[13] = 13;
				s_kbdLayout[14] = 14;
				s_kbdLayout[15] = 15;
				s_kbdLayout[16] = 16;
				s_kbdLayout[17] = 17;	

				s_kbdLayout[31] = 31;
				s_kbdLayout[32] = 32;
				s_kbdLayout[34] = 1;
				s_kbdLayout[35] = 2;
				s_kbdLayout[36] = 3;	
				
				s_kbdLayout[38] = 38;
				s_kbdLayout[39] = 39;
				s_kbdLayout[41] = 41;
				s_kbdLayout[42] = 42;	
				
				s_kbdLayout[44] = 4;
				s_kbdLayout[45] = 5;
				s_kbdLayout[46] = 6;
				s_kbdLayout[48] = 48;
				s_kbdLayout[49] = 49;
				
				s_kbdLayout[51] = 51;
				s_kbdLayout[52] = 52;
				s_kbdLayout[54] = 7;
				s_kbdLayout[55] = 8;
				s_kbdLayout[56] = 9;		// 7, 8, 9
				
				s_kbdLayout[58] = 58;
				s_kbdLayout[59] = 59;
				s_kbdLayout[61] = 61;
				s_kbdLayout[62] = 62;	
				
				s_kbdLayout[64] = 64;
				s_kbdLayout[65] = 0;
				s_kbdLayout[66] = 66;
				s_kbdLayout[68] = 68;	
				
				s_kbdLayout[69] = 69;
				s_kbdLayout[83] = 83;
				s_kbdLayout[84] = 84;
				s_kbdLayout[85] = 85;
				s_kbdLayout[86] = 86;
				s_kbdLayout[87] = 87;
			}
		}
	}
}
