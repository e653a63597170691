namespace Nameless.TelriTec.Reports.Core.Controller.Reports.CL
{
    public class RectasCurvasController : HtmlReport
    {
        public RectasCurvasController() : base("RectasCurvasView.html") { }
    }

    public class SlopeElementsController : HtmlReport
    {
        public SlopeElementsController() : base("SlopeElementsView.html") { }
    }

    public class EarthCubicationController : HtmlReport
    {
        public EarthCubicationController() : base("EarthCubicationView.html") { }
    }

    /// <summary>
    /// One material's part of an earth-cubication row: its section area, the volume since the
    /// previous section and the running volume.
    /// </summary>
    public class EarthCubicationRegistry
    {
        public double Surface;
        public double VolumeParcial;
        public double VolumeTotal;
    }
}
