/*
 * Renders HTML in an offscreen WebBrowser at a fixed 760x600 and prints the captured image to a
 * named printer. ProduceOutput sets result to S, starts MakeDrugGuideImageAndPrint on an STA
 * thread, and waits at most 500 ms before adding serverSupplyServices to serviceResultType and
 * stamping the completion time. Those updates can therefore happen while rendering or printing is
 * still running. On the thread the page is drawn to a bitmap, turned a quarter counterclockwise
 * when printVertically is set, and drawn at the page origin through a PrintDocument; print errors
 * are only logged.
 */
using Evdevio.Args;
using slf4net;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Evdevio.Message.Service;
using Evdevio.Printer;

namespace Evdevio.Producer.Service
{
    internal class ImagePrintProducer : IOutputProducer
    {
        private string htmlDoc;
        private string targetPrinterName;
        private string defaultPrinterName;
        /// <summary>
        /// Amount added to serviceResultType once ProduceOutput's wait ends.
        /// </summary>
        private int serverSupplyServices;
        /// <summary>
        /// When true, the capture is rotated to portrait before printing.
        /// </summary>
        private bool printVertically;

        internal PharmServiceResult PharmServiceResult { get; set; }

        internal Message.Service.ServiceSupplyResult ServiceSupplyResult { get; set; }

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ImagePrintProducer));

        internal ImagePrintProducer(string htmlDoc, int serverSupplyServices, string printerName,bool printVertically, ref PharmServiceResult pharmServiceResult, ref Message.Service.ServiceSupplyResult serviceSupplyResult)
        {
            this.htmlDoc = htmlDoc;
            this.serverSupplyServices = serverSupplyServices;
            this.PharmServiceResult = pharmServiceResult;
            this.printVertically = printVertically;

            this.targetPrinterName = printerName;
            this.ServiceSupplyResult = serviceSupplyResult;
        }

        public void ProduceOutput()
        {
            System.Threading.Thread t = new System.Threading.Thread(MakeDrugGuideImageAndPrint);
            try
            {
                // Set before the thread starts, so it reads S however rendering or printing turns
                // out.
                ServiceSupplyResult.result = "S";
                t.SetApartmentState(ApartmentState.STA);
                t.Start(htmlDoc);

                // Join(500) returns when the thread ends or after 500 ms, whichever comes first.
                // On timeout the thread keeps running and the lines below still execute.
                t.Join(500);
                PharmServiceResult.serviceResultType += serverSupplyServices;
                ServiceSupplyResult.serviceCompleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch(ArgumentException argumentException)
            {
                _logger.Error(argumentException, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException threadException)
            {
                _logger.Error(threadException, "[Method]ProduceOutput - Thread Exception ");
            }
            
        }
        
        // Must be in a seperate thread for single thread apartment.
        // Or use porcess. - ref. http://support.microsoft.com/kb/311661
        private void MakeDrugGuideImageAndPrint(Object htmlDoc)
        {
            // Fixed size; unlike ImageOutputProducer, no options override it.
            int imageWidth = 760;
            int imageHeight = 600;

            Size pSize = new Size();
            pSize.Width = imageWidth;
            pSize.Height = imageHeight;

            using (WebBrowser wbControl = new WebBrowser()
            {
                ScrollBarsEnabled = false,
                ScriptErrorsSuppressed = true,
                Size = pSize
            })
            {
                bool b_documentedCompleted = false;
                wbControl.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(delegate(object b, WebBrowserDocumentCompletedEventArgs e)
                {
                    b_documentedCompleted = true;
                });

                wbControl.DocumentText = (string)htmlDoc;
                // Pumps messages on this thread until DocumentCompleted sets the flag; there is no
                // timeout.
                while (b_documentedCompleted == false)
                {
                    Application.DoEvents();
                }
                this.B5Html_DocumentCompleted(wbControl, null);
            }
        }


       private  void B5Html_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _logger.Trace("[Method]B5Html_DocumentCompleted called");

            WebBrowser wbControl = (WebBrowser)sender;

            if (wbControl.ReadyState.Equals(WebBrowserReadyState.Complete))
            {
                using (Bitmap bitmap = new Bitmap(wbControl.Width, wbControl.Height))
                {
                    try
                    {
                        wbControl.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                        // Without rotation, printBitmap is the same object as bitmap, which the
                        // using block disposes.
                        Bitmap printBitmap = bitmap;
                        if (printVertically)
                        {
                            printBitmap = RotateImageVertically(bitmap);
                        }

                        PrintDocument bitmapY = new PrintDocument();

                        // The handler draws the image once at the top-left corner and leaves
                        // HasMorePages false, so one page is printed.
                        bitmapY.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(delegate(object s, PrintPageEventArgs ev)
                        {
                            ev.Graphics.DrawImage(printBitmap, 0, 0);
                        });

                        bitmapY.PrinterSettings.PrinterName = targetPrinterName;
                        bitmapY.Print();

                        // Only the rotated copy is disposed here; the original belongs to the
                        // using block.
                        if (printVertically)
                        {
                            printBitmap.Dispose();
                        }
                        ServiceSupplyResult.result = "S";

                    }
                    catch (System.Exception printException)
                    {
                        _logger.Error(printException, "[Method]B5Html_DocumentCompleted - Print Exception");
                    }
                }
            }
        }



        /// <summary>
        /// Returns a new bitmap with width and height swapped, holding the image turned a quarter
        /// counterclockwise. For a 760x600 image the offset is (380,300), the source top-left lands
        /// at (0,760) and the top-right at (0,0), so the image fills the 600x760 bitmap exactly.
        /// Width and height are halved with integer division, so odd sizes shift by half a pixel.
        /// </summary>
        public Bitmap RotateImageVertically(Image image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            PointF offset = new PointF((float)(image.Width / 2), (float)(image.Height / 2));

            //create a new empty bitmap which rectangular
            Bitmap rotatedImage = new Bitmap(image.Height, image.Width);
            // Resolutions are swapped along with the axes, so the rotated image keeps its physical
            // size.
            rotatedImage.SetResolution(image.VerticalResolution, image.HorizontalResolution);

            Graphics g = Graphics.FromImage(rotatedImage);

            // Set the rotation point to the center in the matrix
            g.TranslateTransform(offset.Y, offset.X);

            // Rotate -90 degrees
            g.RotateTransform(-90);

            // Restore rotation point in the matrix
            g.TranslateTransform(-offset.X, -offset.Y);

            g.DrawImage(image, new PointF(0, 0));

            return rotatedImage;

        }


        /// <summary>
        /// Writes the image as JPEG at quality 100 to a fixed path, replacing the file on each
        /// call; Save fails if that folder does not exist.
        /// </summary>
        public void SaveImage(Image image)
        {


            ImageCodecInfo myImageCodecInfo;
            System.Drawing.Imaging.Encoder myEncoder;
            EncoderParameter myEncoderParameter;
            EncoderParameters myEncoderParameters;

            // Get an ImageCodecInfo object that represents the JPEG codec.
            myImageCodecInfo = Evdevio.Util.ImageUtil.GetEncoderInfo("image/jpeg");

            // Create an Encoder object based on the GUID
            // for the Quality parameter category.
            myEncoder = Encoder.Quality;

            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there is only one
            // EncoderParameter object in the array.
            myEncoderParameters = new EncoderParameters(1);

            // Save the bitmap as a jpeg file with quality level 100 compression.
            myEncoderParameter = new EncoderParameter(myEncoder, 100L);
            myEncoderParameters.Param[0] = myEncoderParameter;
            image.Save(@"c:\temp\a5_drug_envelop.jpg", myImageCodecInfo, myEncoderParameters);



        }





    }
}
