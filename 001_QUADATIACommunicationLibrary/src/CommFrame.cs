/*
 * Lists the supported link kinds and their localized display names.
 */
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary.Properties;
namespace QUADATIA.CommunicationLibrary
{
	public class CommFrame
	{
        public enum CommType:int 
        {
            Serial,
            BlueTooth_CF,
            BlueTooth_IC,
            BlueTooth_Q5
        }

        /// <summary>
        /// Builds a fresh array on each read in CommType order, so (int)type indexes the matching
        /// name.
        /// </summary>
        public static string[] SupportTypeName
        {
            get { return new string[] { Resources.CommType_SerialPort, Resources.CommType_BluetoothCF, Resources.CommType_BluetoothIC, Resources.CommType_BluetoothQ5 }; }
        }
    }
}
