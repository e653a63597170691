using Autodesk.Civil.DatabaseServices;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Model;

namespace Nameless.SelneLor.Civil.Model
{
	public class CC_Aligment_Options : OptionsCC
	{


		public Alignment Axi;

		/// <summary>
		/// Axi must be set before this is read. Example: a length of 1523.456 with 2 decimals gives
		/// "LONGITUD: 1,523.46 m".
		/// </summary>
		public string LengthFormatted => $"LONGITUD: {StringUtility.FormatNumber( Axi.Length , NumOfDecimals):N} m";
	}
}
