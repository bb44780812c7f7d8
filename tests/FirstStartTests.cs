/*
 * Walks a first start through the privacy, customer service and family screens with each screen's
 * next command. It expects the connection mode screen after them, with the privacy page's HTML
 * read on the way.
 */
using Oblalin.SmartApp.Core.ViewModels.Start;
using Xunit;

namespace Oblalin.SmartApp.Tests
{
    public class FirstStartTests
    {
        [Fact]
        public void FirstStartLeadsThroughPrivacyCustomerServiceAndFamilyToTheConnectionMode()
        {
            using (var app = new AppSession())
            {
                var privacy = app.WaitFor<FirstTimePrivacyViewModel>();
                Assert.Contains("<h1>Privacy</h1>", AppSession.Read(() => privacy.HtmlContent));

                AppSession.Tap(privacy.GoToNextViewCommand);
                AppSession.Tap(app.WaitFor<FirstTimeCustomerServiceViewModel>().GoToNextViewCommand);
                AppSession.Tap(app.WaitFor<FirstTimeJoinCallanoFamilyViewModel>().GoToNextViewCommand);

                app.WaitFor<SelectConnectionModeViewModel>();
            }
        }
    }
}
