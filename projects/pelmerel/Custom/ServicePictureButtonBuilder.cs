/*
 * Creates up to three service buttons, one for each recognized service group found in the list,
 * and spaces them evenly in a row across the parent. Each button gets its service code, a fixed
 * display name, the shared texts and handler, and matching images, and is attached to the parent.
 * The returned array holds only the buttons made, in the order DTS_ENVL, then DTS paper, then HNS.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Evdevio.Assets;
using System;

namespace Evdevio.Custom
{

    public class ServicePictureButtonBuilder
    {
        public static ServicePictureButton[] arrange(Control parent, string[] services, String[] buttonTexts, EventHandler eventHandler = null)
        {
            int svcCount = 0;
            // Sized to the input as an upper bound; slots past svcCount stay null until the resize
            // below trims them.
            ServicePictureButton[] buttons = new ServicePictureButton[services.Length];

            if (services.Contains("DTS_ENVL"))
            {
                buttons[svcCount] = new ServicePictureButton(
                    ServicePictureButton.Toggle.ON,
                    buttonTexts, UIResourceManager.GetServicePictureImages("DTS_ENVL"), eventHandler);
                buttons[svcCount].ServiceCode = "DTS_ENVL";
                buttons[svcCount].ServiceName = "헬스네비 약봉투복약안내 서비스";
                buttons[svcCount].Parent = parent;
                svcCount++;
            }

            if (services.Contains("DTS_A4") || services.Contains("DTS_B5"))
            {
                String service = string.Empty;
                // A4 wins when both paper codes are listed; B5 then gets no button.
                if (services.Contains("DTS_A4"))
                {
                    service = "DTS_A4";
                }
                else
                {
                    service = "DTS_B5";
                }

                buttons[svcCount] = new ServicePictureButton(
                    ServicePictureButton.Toggle.ON,
                    buttonTexts, UIResourceManager.GetServicePictureImages(service), eventHandler);
                buttons[svcCount].ServiceCode = service;
                buttons[svcCount].ServiceName = "헬스네비 용지복약안내 서비스";
                buttons[svcCount].Parent = parent;
                svcCount++;

            }


            if (services.Contains("HNS_A4") || services.Contains("HNS_B5"))
            {
                String service = string.Empty;
                if (services.Contains("HNS_A4"))
                {
                    service = "HNS_A4";
                }
                else
                {
                    service = "HNS_B5";
                }

                buttons[svcCount] = new ServicePictureButton(
                    ServicePictureButton.Toggle.ON,
                    buttonTexts, UIResourceManager.GetServicePictureImages(service), eventHandler);
                buttons[svcCount].ServiceCode = service;
                buttons[svcCount].ServiceName = "헬스네비 컨텐츠 서비스";
                buttons[svcCount].Parent = parent;
                svcCount++;
            }



            // Drops unused slots, so five input codes that match only DTS_ENVL give a one-element
            // array.
            Array.Resize(ref buttons, svcCount);

            // Spacing assumes 65-pixel-wide buttons with equal gaps: width 300 and two buttons
            // give a gap of (300-130)/3 = 56, so X positions 56 and 177.
            int x = (parent.Width - (65 * buttons.Length)) / (buttons.Length + 1);
            // Centres a 105-pixel-high button vertically; with no buttons the loop below does
            // nothing and an empty array is returned.
            int y = (parent.Height - 105) / 2;

            Point location = new Point(x, y);
            foreach (var button in buttons)
            {
                button.Location = location;
                location.X += (65 + x);
            }

            return buttons;
        }
    }
}
