/*
 * Renders an HTML document into a JPEG file. ProduceOutput runs MakeDrugGuideImage on a new STA
 * thread, waits for it, then adds 2 to serviceResultType and stamps the completion time. On that
 * thread a WebBrowser, 830x600 unless width or height options say otherwise, loads the HTML while
 * the thread pumps messages until DocumentCompleted fires. The page is then drawn to a bitmap,
 * cropped by the startX and startY options, and saved at quality 100 under the cache name from
 * EnvlGuideImageManager. ServiceSupplyResult.result is preset to F and becomes S only after that
 * save.
 */
using Evdevio.Args;
using Evdevio.Cache;
using Evdevio.Message.Service;
using Evdevio.Util;
using slf4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Evdevio.Producer.Service
{
    internal class ImageOutputProducer : IOutputProducer
    {
        private string htmlDoc;
        private List<ServiceSupplyOption>  serviceSupplyOptions;



        /// <summary>
        /// Written through: imageFilePath and serviceResultType change on the same instance the
        /// caller holds.
        /// </summary>
        internal PharmServiceResult PharmServiceResult { get; set; }

        internal Message.Service.ServiceSupplyResult ServiceSupplyResult { get; set; }
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ImageOutputProducer));


        /// <summary>
        /// The ref parameters are only copied into properties, so reassigning the caller's
        /// variables afterwards does not affect this producer.
        /// </summary>
        internal ImageOutputProducer(string htmlDoc, List<ServiceSupplyOption> serviceSupplyOptions, ref PharmServiceResult pharmServiceResult, ref Message.Service.ServiceSupplyResult serviceSupplyResult)
        {
            this.htmlDoc = htmlDoc;
            this.PharmServiceResult = pharmServiceResult;
            this.serviceSupplyOptions = serviceSupplyOptions;
            this.ServiceSupplyResult = serviceSupplyResult;

        }

        public void ProduceOutput()
        {
            System.Threading.Thread t = new System.Threading.Thread(MakeDrugGuideImage);
            try
            {
                // Preset to failure. Only a successful save on the worker thread sets it to S, so
                // any earlier exit leaves F.
                ServiceSupplyResult.result = "F";
                // The apartment state must be set before Start; setting it on a started thread
                // throws.
                t.SetApartmentState(ApartmentState.STA);
                t.Start(htmlDoc);
                
                // Waits until the worker thread has finished rendering and saving.
                t.Join();
                // Added after Join whether or not the image was saved, because a failure on the
                // worker thread shows only as result staying F.
                PharmServiceResult.serviceResultType += 2;
                ServiceSupplyResult.serviceCompleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (ArgumentException argumentException)
            {
                // Only errors from setting up or starting the thread reach these catches;
                // exceptions thrown on the worker thread do not.
                _logger.Error(argumentException, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException threadException)
            {
                _logger.Error(threadException, "[Method]ProduceOutput - Thread Exception ");
            }
        }



        // Must be in a seperate thread for single thread apartment.
        // Or use porcess. - ref. http://support.microsoft.com/kb/311661
        private void MakeDrugGuideImage(Object htmlDoc)
        {
            // Defaults used unless a width or height option parses as an integer.
            int imageWidth = 830;
            int imageHeight = 600;

            if (serviceSupplyOptions != null)
            {
                foreach (ServiceSupplyOption serviceOption in serviceSupplyOptions)
                {
                    // Names are matched case-sensitively, and a later option with the same name
                    // overrides an earlier one: width options 900 then 1024 give 1024.
                    if (serviceOption.optionName.Equals("width"))
                    {
                        // A non-numeric value keeps the default.
                        imageWidth = ParseOrDefault(serviceOption.optionValue, imageWidth);
                    }
                    else if (serviceOption.optionName.Equals("height"))
                    {
                        imageHeight = ParseOrDefault(serviceOption.optionValue, imageHeight);
                    }
                }
            }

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
                // DoEvents pumps this thread's messages so the control can load and raise
                // DocumentCompleted on it; without pumping, the flag would never change. There is
                // no timeout, so a page that never completes keeps the thread in this loop.
                while (b_documentedCompleted == false)
                {
                    Application.DoEvents();
                }
                // Called directly, with null event args, while the control is still inside the
                // using block, so the capture happens before disposal.
                this.B5Html_DocumentCompleted(wbControl, null);
            }


           


        }

        /// <summary>
        /// Returns the parsed value, or fallback when value is null or not an integer: "1024" gives
        /// 1024, while "abc" with fallback 830 gives 830.
        /// </summary>
        private static int ParseOrDefault(string value, int fallback)
        {
            int parsed;
            return int.TryParse(value, out parsed) ? parsed : fallback;
        }

        private  void B5Html_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _logger.Trace("[Method]B5Html_DocumentCompleted called");

            int startX = 0;
            int startY = 0;

            if (serviceSupplyOptions != null)
            {
                foreach (ServiceSupplyOption serviceOption in serviceSupplyOptions)
                {
                    if (serviceOption.optionName.Equals("startX"))
                    {
                        startX = ParseOrDefault(serviceOption.optionValue, startX);
                    }
                    else if (serviceOption.optionName.Equals("startY"))
                    {
                        startY = ParseOrDefault(serviceOption.optionValue, startY);
                    }
                }
            }

            
            WebBrowser wbControl = (WebBrowser)sender;

            // If the control is not Complete, nothing is saved and result stays F.
            if(wbControl.ReadyState.Equals(WebBrowserReadyState.Complete))
            {
                using (Bitmap bitmap = new Bitmap(wbControl.Width, wbControl.Height))
                {

                    // Any exception in this block is swallowed by the empty catch, leaving result
                    // at F with no log entry.
                    try
                    {
                        // The path is stored before the save, so imageFilePath is set even when
                        // the save later fails.
                        PharmServiceResult.imageFilePath = EnvlGuideImageManager.Instance.GetCacheFilename();


                        if (File.Exists(PharmServiceResult.imageFilePath))
                        {
                            File.Delete(PharmServiceResult.imageFilePath);
                        }
                        wbControl.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                        // The crop starts at the offsets and runs to the right and bottom edges.
                        // An 830x600 capture with startX 30 and startY 20 gives a rectangle at
                        // (30,20) of size 800x580.
                        Rectangle cropRect = new Rectangle(new Point(startX, startY), new Size(wbControl.Width - startX, wbControl.Height - startY));

                        Bitmap croppedBitmap = ImageUtil.CropImage(bitmap, cropRect);

                        //save the JPEG file with a quality level.
                        // Create an ImageCodecInfo object that represents the JPEG codec.
                        ImageCodecInfo myImageCodecInfo;
                        System.Drawing.Imaging.Encoder myEncoder;
                        EncoderParameter myEncoderParameter;
                        EncoderParameters myEncoderParameters;

                        myImageCodecInfo = ImageUtil.GetEncoderInfo("image/jpeg");

                        // Create an Encoder object based on the GUID
                        // for the Quality parameter category.
                        myEncoder = System.Drawing.Imaging.Encoder.Quality;

                        // Create an EncoderParameters object.
                        // An EncoderParameters object has an array of EncoderParameter
                        // objects. In this case, there is only one
                        // EncoderParameter object in the array.
                        myEncoderParameters = new EncoderParameters(1);

                        // Save the bitmap as a jpeg file with quality level 100 compression.
                        myEncoderParameter = new EncoderParameter(myEncoder, 100L);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                    
                        croppedBitmap.Save(PharmServiceResult.imageFilePath, myImageCodecInfo, myEncoderParameters);


                        _logger.Trace("[Method]B5Html_DocumentCompleted - B5 약봉투 이미지 저장 경로: {0}", PharmServiceResult.imageFilePath);
                        // Success is marked only after Save returns without error.
                        ServiceSupplyResult.result = "S";

                   
                        croppedBitmap.Dispose();


                    }
                    catch
                    {
                    }
                }
            }

        }


    }
}
