/*
 * Each TIFF page frame is selected through System.Drawing, encoded again as BMP and handed to
 * iTextSharp. The image is placed at the lower-left corner of an A4 page with no margins, in a
 * document written to memory. The finished bytes are copied into a fresh stream for the callback.
 */
using System;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using log4net;
using System.Drawing.Imaging;
using iTextSharp.text;
using System.Drawing;
namespace TorsaRel.Utilities
{
    /// <summary>
    /// This converts a multi-page TIFF (_args[0]) into an A4 PDF with one image per page, meant to
    /// run on a worker thread. The result goes to the callback together with the page count; a
    /// conversion that fails gives it a null stream and 0 pages.
    /// </summary>
    class PdfCreator
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(PdfCreator));


        private ResultDelegate _callback;
        /// <summary>
        /// The first element is the TIFF path, and the second, when present, is only logged; the
        /// whole array goes back to the callback unchanged.
        /// </summary>
        private string[] _args;

        public PdfCreator(string[] arguments, ResultDelegate callback)
        {
            _callback = callback;
            _args = arguments;
        }

        public void ThreadPdf()
        {
            Bitmap imgTif = null;
            try
            {
                // A null or empty argument array does nothing, and the callback is not called.
                if (_args != null && _args.Length > 0)
                {
                    string path = _args[0];
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Startuje nowy watek z parametrami. Sciezka do pliku : " + _args[0]);
                        if (_args.Length > 1)
                        {
                            logger.Debug("Nazwa pliku : " + _args[1]);
                        }
                    }

                    iTextSharp.text.Document _pdfLetter = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0f, 0f, 0f, 0f);
                    using (MemoryStream _pdfLetterMemoryStream = new MemoryStream())
                    {
                        PdfWriter _pdfLetterWriter = PdfWriter.GetInstance(_pdfLetter, _pdfLetterMemoryStream);
                        // Keeps the memory stream open when the document is closed below, so its
                        // bytes can still be copied; the using block disposes it.
                        _pdfLetterWriter.CloseStream = false;

                        imgTif = new Bitmap(path);
                        int numberOfPages = imgTif.GetFrameCount(FrameDimension.Page);
                        _pdfLetter.Open();

                        PdfContentByte cb = _pdfLetterWriter.DirectContent;

                        for (int idx = 0; idx < numberOfPages; idx++)
                        {
                            imgTif.SelectActiveFrame(FrameDimension.Page, idx);
                            MemoryStream frameStream = new MemoryStream();
                            imgTif.Save(frameStream, System.Drawing.Imaging.ImageFormat.Bmp);
                            iTextSharp.text.Image imgPDF = iTextSharp.text.Image.GetInstance(frameStream.ToArray());
                            // The frame's own resolution is recorded on the image, and the scaling
                            // below depends on it.
                            imgPDF.SetDpi((int)imgTif.HorizontalResolution, (int)imgTif.VerticalResolution);

                            // A frame wider than it is tall is turned 90 degrees to fit the
                            // portrait page.
                            if (imgPDF.Width > imgPDF.Height)
                            {
                                imgPDF.RotationDegrees = 90;
                            }

                            // Scales pixels to points at 72 per inch using the horizontal DPI for
                            // both axes; at 200 dpi this is 36 percent, so 1728 pixels become
                            // about 622 points.
                            imgPDF.ScalePercent(72f / imgPDF.DpiX * 100);
                            imgPDF.SetAbsolutePosition(0, 0);

                            cb.AddImage(imgPDF);
                            _pdfLetter.NewPage();
                        }
                        _pdfLetter.Close();

                        byte[] buffer = _pdfLetterMemoryStream.ToArray();
                        MemoryStream resultMemoryStream = new MemoryStream();
                        // After Write the stream's Position is at its end, so a consumer must seek
                        // back to 0 before reading.
                        resultMemoryStream.Write(buffer, 0, buffer.Length);
                        imgTif.Dispose();
                        // Exceptions from the callback are logged here. Any earlier failure ends in
                        // the outer catch, which logs it and calls the callback with no PDF.
                        try
                        {
                            if(_callback != null)
                            {
                                _callback(_args, resultMemoryStream, numberOfPages); 
                            }                         
                                
                        }
                        catch (Exception ex)
                        {
                            logger.Error("Blad przy przekazywaniu pliku PDF " + ex.Message);
                        }

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Konczy sie watek z parametrami. Sciezka do pliku : " + _args[0]);
                            if (_args.Length > 1)
                            {
                                logger.Debug("Nazwa pliku : " + _args[1]);
                            }
                        }


                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure before the callback runs, including a missing or unreadable file,
                // reports a null stream with 0 pages.
                logger.Error("Blad przy tworzeniu pliku PDF " + ex.Message);
                if (imgTif != null) imgTif.Dispose();
                if (_callback != null) _callback(_args, null, 0);
            }
        }


        public delegate void ResultDelegate(string[] args, MemoryStream value, int pages);

    }
}
