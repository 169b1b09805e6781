/*
 * Checks that the localization manager, resolved through Zenject with a two-language data asset,
 * reads a key from the current language's table, switches tables after SetLanguage, and gives back
 * unchanged a key it has no entry for.
 */
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Acme
{
    public class LocalizationTests
    {
        [Fact]
        public void LooksTheKeyUpInTheCurrentLanguageAndGivesBackAMissingKey()
        {
            var data = ScriptableObject.CreateInstance<PlainLocalizationData>();
            data.Tables.Add(new PlainLocalizationData.Table { Language = Language.En, Entries = { new PlainLocalizationData.Entry { Key = "ok", Value = "OK" } } });
            data.Tables.Add(new PlainLocalizationData.Table { Language = Language.Ru, Entries = { new PlainLocalizationData.Entry { Key = "ok", Value = "Да" } } });
            var container = new DiContainer();
            container.Bind<PlainLocalizationData>().FromInstance(data).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            var localization = container.Resolve<LocalizationManager>();

            // The test expects English to be current before any SetLanguage call.
            Assert.Equal("OK", localization.GetText("ok"));
            localization.SetLanguage(Language.Ru);
            Assert.Equal("Да", localization.GetText("ok"));
            Assert.Equal("missing.key", localization.GetText("missing.key"));
        }
    }
}
