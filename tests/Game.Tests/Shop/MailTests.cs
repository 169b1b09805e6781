/*
 * Builds a small container holding a new data service, the mail indexer and the mail manager. It
 * checks that the first message put on an empty save comes back as the only stored message, with
 * its item and quantity kept.
 */
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernShop.Mail;
using Xunit;
using Zenject;

namespace Game.Tests.Shop
{
    public class MailTests
    {
        [Fact]
        public void TheFirstMailOfAFreshSaveIsKept()
        {
            var container = new DiContainer();
            container.Bind<IDataService>().FromInstance(new DataService());
            container.Bind<MailIndexer>().AsSingle();
            container.Bind<MailManager>().AsSingle();
            var mail = container.Resolve<MailManager>();

            mail.PutMessage(new MailMessage { Item = "wood", Quantity = 2, Placement = "shop" });

            var message = Assert.Single(mail.GetMessages());
            Assert.Equal("wood", message.Item);
            Assert.Equal(2, message.Quantity);
        }
    }
}
