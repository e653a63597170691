/*
 * Registers this module's AutoCAD commands. RTUTM and CCMEX hand off to the shared library's
 * command helpers. CCALIMEX opens the alignment table dialog, and "editor" shows a cross-section
 * editor window as a modal dialog.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Nameless.SelneLor.Civil.View;

namespace Nameless.SelneLor.Civil
{
	public class Commands
	{
		private static Model.CCCIV_Language CurrentLanguage;

		[CommandMethod("RTUTM")]
		public void CreateGrid()
		{
			Nameless.SelneLor.Commands.CreateGridCMD();
		}

		[CommandMethod("CCMEX")]
		public void ShowCC()
		{
			Nameless.SelneLor.Commands.CreateShowCC(new Model.CCCivSelectionOptions());
		}
		[CommandMethod("CCALIMEX")]
		public void ShowCC_Civil()
		{
			CreateShowCC_Civil();
		}

		[CommandMethod("editor")]
		public void SummonVFEditor()
		{
			(new TelriTec.Reports.Core.View.Windows.CrossSectionEditorWindow()).ShowDialog();
		}

		public static void CreateShowCC_Civil()
		{
			try
			{
				// This is created once per session and kept in a static field. Its constructor
				// sets the resource cultures, so it has to run before the dialog reads its
				// localized title.
				if (CurrentLanguage == null)
				{
					CurrentLanguage = new Model.CCCIV_Language();
				}

				using CC_Aligment_Dialog dialog = new CC_Aligment_Dialog();
				Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(dialog);
			}
			catch (System.Exception ex)
			{
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message);
			}
		}

	}
}
