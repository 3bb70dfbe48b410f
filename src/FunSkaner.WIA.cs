/*
 * Reads and writes WIA device properties by their string id and saves a scanned WIA image to disk.
 * The two read helpers turn a missing property or any WIA error into false, while the write helper
 * lets errors reach the caller. Saving re-encodes JPG pages with the configured quality, lets WIA
 * write every other format, and takes the file's existence afterwards as the result.
 */
namespace Norvedex
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using WIA;

    internal partial class FunSkaner
    {
        /// <summary>
        /// The id is boxed because the WIA interop lookup takes it by reference; no Exists check or
        /// catch is done here, so an unknown id or a rejected value throws to the caller.
        /// </summary>
        private static void SetWIAProperty(IProperties props, string id, object value)
        {
            object propName = id;
            WIA.Property property = props.get_Item(ref propName);
            property.set_Value(ref value);
        }

        /// <summary>
        /// Same lookup as GetWIAPropertyEX, with the range bounds read into locals and thrown away.
        /// </summary>
        private static bool GetWIAProperty(IProperties props, string id, ref object value)
        {
            object info = null;
            object ext = null;
            return GetWIAPropertyEX(props, id, ref value, ref info, ref ext);
        }

        // The value with the lower and upper end of its range.
        private static bool GetWIAPropertyEX(IProperties props, string id, ref object value, ref object info, ref object ext)
        {
            object propName = id;
            // A missing property and any exception, including one raised while reading the bounds,
            // both give false; in the second case value may already hold the new reading.
            try
            {
                if (!props.Exists(ref propName))
                {
                    return false;
                }
                WIA.Property property = props.get_Item(ref propName);
                value = property.get_Value();
                info = property.SubTypeMin;
                ext = property.SubTypeMax;
                return true;
            }
            catch
            {
                return false;
            }
        }

        // JPG pages are written again with the quality (compression) of the scanner settings.
        // The file is written through a stream: GDI+ under Mono does not map backslash paths.
        private static bool ScanImageToFile(ImageFile img, string path)
        {
            try
            {
                if (ParProg.SkanerPlikFormat == "JPG")
                {
                    EncoderParameters parametry = new EncoderParameters(1);
                    // The compression setting becomes the Int64 the JPEG quality parameter takes
                    // on its 0 to 100 scale, e.g. a setting of 75 gives 75L.
                    parametry.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Convert.ToInt64(ParProg.SkanerKompresja));
                    ImageCodecInfo koder = Array.Find(ImageCodecInfo.GetImageEncoders(), k => k.FormatID == ImageFormat.Jpeg.Guid);
                    using (MemoryStream strumien = new MemoryStream((byte[]) img.FileData.get_BinaryData()))
                    using (Image obraz = Image.FromStream(strumien))
                    using (FileStream plik = File.Create(path))
                    {
                        obraz.Save(plik, koder, parametry);
                    }
                }
                else
                {
                    img.SaveFile(path);
                }
                // Success is judged by the file being on disk after the save, not by the save call
                // alone.
                return File.Exists(path);
            }
            catch (Exception exception)
            {
                FunError.ErrorHandler(exception, "Błąd zapisu zeskanowanego obrazu.", path);
                return false;
            }
        }
    }
}
