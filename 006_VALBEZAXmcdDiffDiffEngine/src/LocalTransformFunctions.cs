/*
 * Helper functions for an XSLT transform: one decodes base64 image data and passes it to a
 * subscribed image writer, and others escape text for JavaScript strings, reformat dates, scale
 * font sizes for a DPI and measure region extents. The escaping methods build on encodeJavascript,
 * and the width and height helpers share one maximum-over-nodes loop.
 */
using System;
using System.Xml.XPath;
using System.Text;

namespace VALBEZA.XmcdDiff.DiffEngine {

    public delegate void Differentiate();
	
	public delegate string WriteImageHandler(string filename, byte[] data);
	
	public class LocalTransformFunctions
	{	
		public event WriteImageHandler ImageWriter;
		
		/// <summary>
		/// Without an ImageWriter subscriber nothing is decoded and an empty string is returned;
		/// the second parameter is not read.
		/// </summary>
		public virtual string writeImage(XPathNodeIterator nodeIter, string ignore, string extension)
		{
		  if (ImageWriter != null)
		  {
				// Only the first node of the set is used; its text must be valid base64, and its
				// item-id attribute plus the extension forms the file name, e.g. "42" and "png"
				// give "42.png".
				nodeIter.MoveNext();
				byte[] imageData = System.Convert.FromBase64String(nodeIter.Current.Value);
				string filename = nodeIter.Current.GetAttribute("item-id", "") + "." +  extension;
				return ImageWriter(filename, imageData);
		  }
		  return "";
		}

 		public string encodeJavascript(string text)
		{	
            StringBuilder buf = new StringBuilder(text.Length);
            int len = text.Length;
            for (int i = 0; i < len; i++)
            {
                char c = text[i];
                // Letters, digits, space and non-ASCII other than line/paragraph separators pass
                // through; separators become \uNNNN and other characters \xNN, e.g. '"' becomes \x22.
                if (Char.IsLetterOrDigit(c) || c == ' ' || (c > 127 && c != '\u2028' && c != '\u2029')) {
                    buf.Append(c);
                }
                else if (c > 127)
                {
                    buf.AppendFormat("\\u{0:x4}", (int) c);
                }
                else
                {
                    buf.AppendFormat("\\x{0:x2}", ((Byte) c));
                }
            }
            return buf.ToString();
         }
		  
		public string encodeStatusText(string text)
		{
			// Newlines become spaces before escaping, so status text stays on one line; a carriage
			// return still becomes \x0d.
			text = text.Replace('\n', ' ');
			return encodeJavascript(text);
		}
		
		public string encodeAlertText(string text)
		{
			// Newlines become the two characters \n after encoding.
			text = encodeJavascript(text);
			return text.Replace("\\x0a", "\\n");
		}
		
		/// <summary>
		/// Any string DateTime.Parse rejects yields an empty string rather than an exception;
		/// parsed dates are rendered with the current culture's default format.
		/// </summary>
		public string formatDBDate(string dbDate)
		{
			string theDate;
			try {
				DateTime theDateTime = DateTime.Parse(dbDate);
				theDate = theDateTime.ToString();	
			} 
			catch(Exception e) {
				theDate = "";
			}
			return theDate;
		}	
		
		public double FixFontSize(double fontSize, int dpi)
		{
		    double emSizeWithPrecisionLoss = fontSize * (dpi / 72.0);
            // Shrinks the size by the pixel rounding ratio, e.g. 10.4 at 96 dpi gives 13.87 px,
            // floor 13 over round 14, so about 9.66 is returned. Sizes below half a pixel give
            // 0/0, which is NaN.
            double pixelRoundingOffset = Math.Floor(emSizeWithPrecisionLoss) / Math.Round(emSizeWithPrecisionLoss);
            return fontSize * pixelRoundingOffset;
		}
		
		public double calcXMCDWidth(XPathNodeIterator regions)	{
		    return maxNodesetEval(regions,"@left + @width");
		}
		
		public double calcXMCDHeight(XPathNodeIterator regions)	{
		    return maxNodesetEval(regions,"@top + @height");
		}
		
		/// <summary>
		/// Consumes the iterator; the maximum starts at 0, so an empty node set or all-negative
		/// values return 0.
		/// </summary>
		internal double maxNodesetEval (XPathNodeIterator regions, string expr) {
		    double max = 0;
		    while (regions.MoveNext())
		    {
		        // The expression is evaluated with each region node as context, and its result is
		        // cast directly to double.
		        double candidate = (double) regions.Current.Evaluate(expr);
		        max = Math.Max(max, candidate);
		    }
		    
		    return max;
		}
	}
}
