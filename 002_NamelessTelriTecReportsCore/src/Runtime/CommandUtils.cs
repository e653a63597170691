/*
 * Gathers Civil 3D objects from the active drawing and opens the report windows that work on them,
 * plus two developer helpers. Each Summon method runs inside RunTransaction. It reads the current
 * space, keeps the entities of one type as EntityNameItem pairs sorted by name, and shows a modal
 * window before the transaction commits, so the objects stay open while the window uses them. The
 * earth report also adds the drawing's corridors and, through SampleLineGroupChoices, the material
 * lists and mass-haul views of each alignment's sample-line groups. SnoopAlignment turns a picked
 * entity's properties into JSON with GetProperties.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Aec.Geometry;
using Autodesk.AutoCAD.ApplicationServices.Core;
using CivilEntities = Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using Nameless.TelriTec.Reports.Core.Controller.Reports;
using Nameless.TelriTec.Reports.Core.Controller;
using Nameless.TelriTec.Reports.Core.Model;
using Nameless.TelriTec.Reports.Core.View.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Nameless.TelriTec.Reports.Core.Runtime
{
    public static class CommandUtils
    {
        public static void SummonSlopeElementRowReport()
        {    
            //Setup
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            // ShowDialog runs inside the transaction, so the listed profiles stay open while the
            // window is up, and the commit happens only after it closes. The null return only
            // satisfies the required result type.
            RunTransaction<Entity>(doc, (doc, tr ) =>
            {
                // CurrentSpaceId is model space or the active layout's paper space, so only
                // profiles drawn in that space are offered.
                ObjectId ent = doc.Database.CurrentSpaceId;
                BlockTableRecord btr = ent.GetObject(OpenMode.ForRead) as BlockTableRecord;

                List<EntityNameItem> entNamesList = new List<EntityNameItem>();

                foreach (ObjectId id in btr)
                {
                    DBObject currObj = id.GetObject(OpenMode.ForRead);

                    if (currObj is CivilEntities.Profile profile)
                        entNamesList.Add(new EntityNameItem() { Entity = profile, Name = profile.Name });
                }

                // OrderBy is lazy, so the sorted sequence is enumerated by the window while the
                // transaction is still open; a space with no profiles gives an empty list, not an
                // error.
                SlopeElementRowView vw = new SlopeElementRowView(entNamesList.OrderBy(x => x.Name));
                vw.ShowDialog();

                return null;
            });
        }

        /// <summary>
        /// Same flow as SummonSlopeElementRowReport, but it offers the alignments of the current
        /// space to RectaCurvaRowView.
        /// </summary>
        public static void SummonRectasCurvesReport()
        {
            //Setup
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;


            RunTransaction<Entity>(doc, (doc, tr) =>
            {
                ObjectId ent = doc.Database.CurrentSpaceId;
                BlockTableRecord btr = ent.GetObject(OpenMode.ForRead) as BlockTableRecord;

                List<EntityNameItem> entNamesList = new List<EntityNameItem>();

                foreach (ObjectId id in btr)
                {
                    DBObject currObj = id.GetObject(OpenMode.ForRead);

                    if (currObj is CivilEntities.Alignment alignment)
                        entNamesList.Add(new EntityNameItem() { Entity = alignment, Name = alignment.Name });
                }

                RectaCurvaRowView vw = new RectaCurvaRowView(entNamesList.OrderBy(x => x.Name));
                vw.ShowDialog();

                return null;
            });
        }

        /// <summary>
        /// Same flow again, except that the window also receives corridors, sample-line groups and
        /// per-group choices, all read inside the one transaction.
        /// </summary>
        public static void SummonEarthCubicReport()
        {
            //Setup
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            RunTransaction<Entity>(doc, (doc, tr) =>
            {
                ObjectId ent = doc.Database.CurrentSpaceId;
                BlockTableRecord btr = ent.GetObject(OpenMode.ForRead) as BlockTableRecord;

                List<EntityNameItem> entNamesList = new List<EntityNameItem>();

                foreach (ObjectId id in btr)
                {
                    DBObject currObj = id.GetObject(OpenMode.ForRead);

                    if (currObj is CivilEntities.Alignment alignment)
                        entNamesList.Add(new EntityNameItem() { Entity = alignment, Name = alignment.Name });
                }

                // Corridors, each alignment's sample-line groups, and per group its material lists
                // and the mass-haul views drawn from it.
                var corridors = CivilDocument.GetCivilDocument(doc.Database).CorridorCollection.Cast<ObjectId>()
                    .Select(id => id.GetObject(OpenMode.ForRead) as CivilEntities.Corridor)
                    .Select(c => new EntityNameItem() { Entity = c, Name = c.Name }).ToList();
                // Sample-line groups come only from alignments in the current space, while
                // corridors come from the whole drawing's collection; neither of these lists is
                // sorted, unlike the alignments.
                var groups = entNamesList.SelectMany(a => (a.Entity as CivilEntities.Alignment).GetSampleLineGroupIds().Cast<ObjectId>())
                    .Select(id => id.GetObject(OpenMode.ForRead) as CivilEntities.SampleLineGroup)
                    .Select(g => new EntityNameItem() { Entity = g, Name = g.Name }).ToList();
                var (materials, massHauls) = SampleLineGroupChoices(groups);

                EarthCubicationRowView vw = new EarthCubicationRowView(corridors, entNamesList.OrderBy(x => x.Name), groups, materials, massHauls);
                vw.ShowDialog();

                return null;
            });
        }

        /// <summary>
        /// Per sample-line group, the names of its material lists and the mass-haul views drawn from
        /// it. A group without material lists, or without views, gets no entry there, so that
        /// EarthCubicationRowView offers "Ninguno" for it.
        /// </summary>
        public static (Dictionary<ObjectId, string[]> materials, Dictionary<ObjectId, EntityNameItem[]> massHauls) SampleLineGroupChoices(IEnumerable<EntityNameItem> groups)
        {
            var sampleLineGroups = groups.Select(g => g.Entity as CivilEntities.SampleLineGroup).ToList();
            // Example: a group with material lists A and B maps to ["A", "B"], and a group with
            // none is left out of the dictionary.
            var materials = sampleLineGroups.Where(g => g.MaterialLists.Count > 0)
                .ToDictionary(g => g.Id, g => g.MaterialLists.Select(l => l.Name).ToArray());
            // GetMassHaulViewIds is called twice per kept group, once to filter and once to build
            // the entry. The views are opened with ObjectId.GetObject, which uses the database's
            // top transaction, so this method must run while one is open, as it does inside
            // SummonEarthCubicReport.
            var massHauls = sampleLineGroups.Where(g => g.GetMassHaulViewIds().Count > 0)
                .ToDictionary(g => g.Id, g => g.GetMassHaulViewIds().Cast<ObjectId>()
                    .Select(id => id.GetObject(OpenMode.ForRead) as CivilEntities.MassHaulView)
                    .Select(v => new EntityNameItem() { Entity = v, Name = v.Name }).ToArray());
            return (materials, massHauls);
        }

        /// <summary>
        /// Builds an HtmlReport for a fixed view file only to print its ReportFolder on the command
        /// line; any exception from that is printed as its message instead of leaving the method.
        /// </summary>
        public static void PrintReportPath()
        {
            //Setup
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            try
            {
                HtmlReport report = new HtmlReport("RectasCurvasView.html");
                ed.WriteMessage("Ruta Reportes: {0}", report.ReportFolder);
            }
            catch(Exception ex)
            {
                ed.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick one entity and puts a JSON dump of its public properties on the
        /// Windows clipboard.
        /// </summary>
        public static void SnoopAlignment()
        {
            //Setup
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            // The prompt runs inside the transaction so the picked object can be opened at once; a
            // cancelled or failed pick returns null and nothing is copied.
            JObject jObj = RunTransaction<JObject>(doc, (doc, tr) =>
            {
                PromptEntityOptions peo = new PromptEntityOptions("Selecciona un alineamiento");

                PromptEntityResult per = ed.GetEntity(peo);

                if (per.Status != PromptStatus.OK)
                    return null;

                ObjectId objId = per.ObjectId;
                DBObject currObj = objId.GetObject(OpenMode.ForRead);


                // Any selected entity is read, not only alignments, while the transaction still
                // holds it open; its public properties become JSON. A non-entity object gives null.
                return currObj is Entity entity ? GetProperties(null, entity) : null;
            });

            if (jObj != null)
            {
                // The JSON text is placed on the Windows clipboard.
                ed.WriteMessage("Copiado en el porta papeles");
                System.Windows.Clipboard.SetText(jObj.ToString());
            }
        }

        /// <summary>
        /// Writes each public property of data into jObj, creating the object when jObj is null.
        /// Strings, ints and doubles are stored as values; every other value becomes a nested
        /// object built the same way at depth + 1. At depth 3 the loop is skipped and an empty
        /// object comes back, so a call from depth 0 fills the top object and two nested levels.
        /// Example: a bool has no public properties and becomes {}.
        /// </summary>
        public static JObject GetProperties(JObject jObj, object data, int depth = 0)
        {
            if (jObj == null)
                jObj = new JObject();

            if(depth < 3)
            {
                // Iterate thru properties
                foreach (var property in data.GetType().GetProperties())
                {
                    // Get Value for current property
                    try
                    {
                        // The catch skips the property when its getter throws, when Add meets a
                        // name already present, or when the value is null at depth 0 or 1, because
                        // the nested call's GetType then fails; a null at depth 2 becomes {}.
                        object value = property.GetValue(data, null);
                        if (value is string)
                        {
                            jObj.Add(property.Name, (string)value);
                        }
                        else if (value is int)
                        {
                            jObj.Add(property.Name, (int)value);
                        }
                        else if (value is double)
                        {
                            jObj.Add(property.Name, (double)value);
                        }
                        else
                        {
                            jObj.Add(property.Name, GetProperties(null, value, depth + 1));
                        }
                    }
                    catch (Exception ex)
                    {
                        // no properties
                    }
                }
            }

            return jObj;
        }

        /// <summary>
        /// Common Tasks
        /// </summary>

        public static T RunTransaction<T>(Document doc, Func<Document, Transaction, T> task ) where T : class
        {
            // Runs task inside a new transaction of doc's database and returns its result. A
            // normal return commits; an exception aborts the transaction and is thrown again, so
            // nothing is committed. Objects opened through tr close when it ends, so task must
            // finish its work with them before returning.
            Database db = doc.Database;
            T result = null;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    result = task(doc, tr);
                    // Commit is reached only when task returns without throwing; a null result
                    // still commits.
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Abort();
                    throw ex;
                }
            }

            return result;     
        }
    }
}
