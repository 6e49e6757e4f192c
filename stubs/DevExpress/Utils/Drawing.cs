// Stand-in for DevExpress.Utils.Drawing (painting info of grid headers) and DevExpress.Utils.Svg.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    public class SortedShapeObjectInfoArgs : ObjectInfoArgs
    {
    }

    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public List<DrawElementInfo> InnerElements { get; } = new List<DrawElementInfo>();
    }

    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectInfoArgs elementInfo)
        {
            ElementInfo = elementInfo;
        }

        public ObjectInfoArgs ElementInfo { get; }
    }

    public class ObjectPainter
    {
        public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e) => e.Bounds;
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// The bytes of an SVG document; nothing here renders it.
    /// </summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            Bytes = bytes.ToArray();
        }

        public byte[] Bytes { get; }
    }
}
