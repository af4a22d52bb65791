// Stand-in for the SkinEngine component of a skinning (look and feel) library: it keeps the
// settings that the designer and the forms give it, and changes no drawing.
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine(Component owner)
        {
        }

        public bool Active { get; set; }
        public Font MenuFont { get; set; }
        public string SerialNumber { get; set; }
        public bool SkinAllForm { get; set; }
        public bool SkinDialogs { get; set; }
        public string SkinFile { get; set; }
        public Stream SkinStreamMain { get; set; }
    }
}
