/*
 * Registers two AutoCAD commands: one draws a coordinate grid and the other opens the
 * construction-table dialog. The grid command first asks whether the active space is model space.
 * In model space it asks for two corners, a spacing and a coordinate format. Otherwise it asks for
 * a viewport and maps the viewport's paper extents to the model area that viewport shows, then
 * uses that ratio to suggest defaults and scale sizes. Both commands create the shared static
 * CC_Language on first use.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Nameless.SelneLor.Control;
using Nameless.SelneLor.Control.Transactions;
using Nameless.SelneLor.Model;
using Nameless.SelneLor.Model.CC;
using Nameless.SelneLor.Resources;
using Nameless.SelneLor.Runtime;
using Nameless.SelneLor.View;
using System;
using System.Windows.Forms;

namespace Nameless.SelneLor
{
    public class Commands
    {
        /// <summary>
        /// Static, so a single instance is shared by both commands and kept between runs once
        /// either command has created it.
        /// </summary>
        private static CC_Language CurrentLanguage;

        [CommandMethod("RTUTM_CK")]
        public void CreateGrid()
        {
            Commands.CreateGridCMD();
        }

        [CommandMethod("CCMEX")]
        public void ShowCCGRID()
        {
            Commands.CreateShowCC(new CCSelectionOptions());
        }

        public static void CreateGridCMD()
        {
            if (CurrentLanguage == null)
                CurrentLanguage = new CC_Language();

            if (IsModelSpace())
            {
                Picker p = new Picker(Notices.SelPt_BottomLeft);
                Point3d ptBL, ptTR;
                double size;

                // The prompts are nested, so each must succeed before the next is asked;
                // cancelling any of them ends the command without drawing.
                if (p.Point(out ptBL))
                    if (p.Point(ptBL, out ptTR, Notices.SelPt_TopRight))
                        if (p.DoubleNumber(out size, Notices.SelGridSpace, 20.0))
                        {
                            GridUTM grid = new GridUTM(ptBL, ptTR, size);
                            string keyWord;

                            // If the keyword prompt fails, UseXY keeps the value GridUTM gave it;
                            // otherwise only the NE keyword turns it off.
                            if (p.KeyWords(out keyWord, Notices.FormatXY, Notices.FormatNE, Notices.SelFormat))
                                grid.UseXY = keyWord != Notices.FormatNE;

                            grid.Draw();
                        }
            }
            else
            {
                Picker p = new Picker(Notices.SelViewPort);
                if (p.Entity(new Type[] { typeof(Viewport) }, out Entity viewport))
                {
                    var ptBL = viewport.GeometricExtents.MinPoint;
                    var ptTR = viewport.GeometricExtents.MaxPoint;
                    CalculateModelSpaceDiagonal(viewport as Viewport, out Point3d ptLimInf, out Point3d ptLimSup);
                    var d1 = ptBL.DistanceTo(ptTR);
                    var d2 = ptLimInf.DistanceTo(ptLimSup);
                    // Paper length per model unit: a viewport diagonal of 100 showing a model
                    // diagonal of 5000 gives 0.02, which later converts model spacing into paper
                    // size.
                    var rate = d1 / d2;

                    // The default spacing is a tenth of the model width, rounded: a width of 5000
                    // gives 500. The default start coordinates snap the lower-left model corner to
                    // the nearest multiple of the spacing, so 1234 becomes 1000.
                    if (p.DoubleNumber(out double size, Notices.SelGridSpace, Math.Round(Math.Abs((ptLimSup.X - ptLimInf.X)) / 10.0)))
                        if (p.DoubleNumber(out double initX, Notices.InitCoordX, Math.Round(ptLimInf.X / size) * size))
                            if (p.DoubleNumber(out double initY, Notices.InitCoordY, Math.Round(ptLimInf.Y / size) * size))
                                if (p.DoubleNumber(out double markSize, Notices.MarkSize, size * 0.05 * rate))
                                {
                                    // The grid is drawn on paper, so its corners come from the
                                    // viewport and its spacing is scaled by rate. DrawAsPlus still
                                    // receives the spacing and start values in model units.
                                    GridUTM grid = new GridUTM(ptBL, ptTR, size * rate, true);
                                    grid.DrawAsPlus(initX, initY, size, markSize);
                                }
                }
            }
        }

        /// <summary>
        /// Centres a rectangle on ViewCenter and echoes both corners to the command line. For
        /// example, ViewHeight 300 in a 200x100 viewport gives a width of 600, so a centre at
        /// (1000,500) yields (700,350) and (1300,650).
        /// </summary>
        private static void CalculateModelSpaceDiagonal(Viewport viewport, out Point3d ptLimInf, out Point3d ptLimSup)
        {
            Editor ed = Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // The model area the viewport shows: its view height, and a width in the viewport's proportions.
            double viewWidth = viewport.ViewHeight * viewport.Width / viewport.Height;
            ptLimInf = new Point3d(viewport.ViewCenter.X - viewWidth / 2, viewport.ViewCenter.Y - viewport.ViewHeight / 2, 0);
            ptLimSup = new Point3d(viewport.ViewCenter.X + viewWidth / 2, viewport.ViewCenter.Y + viewport.ViewHeight / 2, 0);
            ed.WriteMessage("\nLimite Inferior y Limite Superior (X):{0:N3}\t{1:N3}", Math.Round(ptLimInf.X, 3), Math.Round(ptLimSup.X, 3));
            ed.WriteMessage("\nLimite Inferior y Limite Superior (Y):{0:N3}\t{1:N3}", Math.Round(ptLimInf.Y, 3), Math.Round(ptLimSup.Y, 3));
        }

        /// <summary>
        /// Runs DbTransactions.CheckModelSpace with no arguments; the bool it returns picks the
        /// branch in CreateGridCMD.
        /// </summary>
        private static bool IsModelSpace()
        {
            TransactionWrapper<object, bool> tM = new TransactionWrapper<object, bool>(DbTransactions.CheckModelSpace);

            return tM.Run(Array.Empty<object>());
        }

        public static void CreateShowCC(SelectionOptions opt)
        {
            // Any exception raised while creating or showing the dialog is written to the command
            // line instead of leaving the command.
            try
            {
                if (CurrentLanguage == null)
                    CurrentLanguage = new CC_Language();

                using Form form = new CC_Dialog(opt);
                // The using declaration disposes the form when this method ends, after the modal
                // dialog has returned.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);
            }
            catch (System.Exception ex)
            {
                Document doc = Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.WriteMessage(ex.Message);
            }
        }
    }
}
