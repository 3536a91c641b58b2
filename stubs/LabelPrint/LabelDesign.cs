// Stand-in for the label printer maker's SDK: a label design that records every drawing call.
using System.Collections.Generic;

namespace com.citizen.sdk.LabelPrint
{
    public class LabelDesign
    {
        // One entry per drawing call: the call's name, then every argument in the order given.
        internal readonly List<object[]> Objects = new List<object[]>();

        public void DrawTextPtrFont(string data, int rotation, int font, int expansion, int paint,
                                    int inversion, int pointSize, int x, int y)
        {
            Objects.Add(new object[] { "DrawTextPtrFont", data, rotation, font, expansion, paint, inversion, pointSize, x, y });
        }

        public void DrawTextPCFont(string data, string fontName, int rotation, int widthRatio, int heightRatio,
                                   int pointSize, int style, int x, int y)
        {
            Objects.Add(new object[] { "DrawTextPCFont", data, fontName, rotation, widthRatio, heightRatio, pointSize, style, x, y });
        }

        public void DrawBarCode(string data, int type, int rotation, int wideBar, int narrowBar, int height,
                                int x, int y, int humanReadable)
        {
            Objects.Add(new object[] { "DrawBarCode", data, type, rotation, wideBar, narrowBar, height, x, y, humanReadable });
        }

        public void DrawMaxiCode(string[] data, int mode, int x, int y)
        {
            Objects.Add(new object[] { "DrawMaxiCode", data, mode, x, y });
        }

        public void DrawLine(int x1, int y1, int x2, int y2, int thickness)
        {
            Objects.Add(new object[] { "DrawLine", x1, y1, x2, y2, thickness });
        }

        public void DrawRect(int x, int y, int width, int height, int thickness)
        {
            Objects.Add(new object[] { "DrawRect", x, y, width, height, thickness });
        }
    }
}
