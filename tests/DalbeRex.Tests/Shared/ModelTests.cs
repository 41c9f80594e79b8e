/*
 * Checks the shared model classes: EmailCfg's pipe-separated round trip, and the validation
 * messages of ApiLocationConfig and SystemConfigAccounts, one broken rule at a time. Each case's
 * input breaks only the rule under test, so the expected messages also show the order in which
 * IsValid checks its rules.
 */
using System;
using System.Collections.Generic;
using Quavilor.Shared.Model;
using Quavilor.Shared.Model.ApiConfig;
using Xunit;

namespace DalbeRex.Tests.Shared
{
    public class ModelTests
    {
        [Fact]
        public void EmailCfgDecompilesAndCompilesBack()
        {
            // Seven pipe-separated fields: the sixth, 1, sets Ssl and the seventh, 0, clears
            // IsPlainText. Compile must give back the same line character for character.
            var line = "Powiadomienia|smtp.example|587|biuro@nortezo.example|haslo|1|0";
            var cfg = new EmailCfg(line);
            Assert.Equal(587, cfg.Port);
            Assert.True(cfg.Ssl);
            Assert.False(cfg.IsPlainText);
            Assert.Equal(line, cfg.Compile());
        }

        [Fact]
        public void EmailCfgWithPipeInValueThrows()
        {
            var cfg = new EmailCfg { Password = "ha|slo" };
            Assert.Throws<Exception>(() => EmailCfg.Decompile(cfg.Compile()));
        }

        [Theory]
        [InlineData(null, null, "Wprowadź url API (backend) przynajmniej dla jednej z aplikacji")]
        [InlineData("https://api.example/", null, "'Plan produkcji': wprowadź poprawny url API (backend) - nie może kończyć się znakiem '/'")]
        [InlineData("https://api.example", "https://web.example/", "'Plan produkcji': wprowadź poprawny url klienta (frontend) - nie może kończyć się znakiem '/'")]
        [InlineData(null, "https://web.example", "'Plan produkcji': Wprowadź url API (backend)")]
        [InlineData("https://api.example", "https://web.example", "")]
        public void ApiLocationConfigMessages(string backUrl, string frontUrl, string expected)
        {
            // A single app with id 3. The cases run: some back url present, no trailing slash on
            // the back url, no trailing slash on the front url, then a front url needs a back url.
            var config = new ApiLocationConfig { Urls = new List<AppUrl> { new AppUrl { AppId = 3, BackUrl = backUrl, FrontUrl = frontUrl } } };
            string msg;
            // An empty expected message marks the one valid case, so validity and message are
            // checked together.
            Assert.Equal(expected == string.Empty, config.IsValid(out msg));
            Assert.Equal(expected, msg);
        }

        [Theory]
        [InlineData(0, 3, 15, "Ilość kont musi być większa niż 0")]
        [InlineData(10, 0, 15, "Ilość sesji per konto musi być większa niż 0")]
        [InlineData(10, 3, 0, "Maksymalna ilość aktywnych sesji musi być większa niż 0")]
        [InlineData(10, 3, 31, "Maksymalna ilość aktywnych sesji nie może być większa niż ilość kont * ilość sesji per konto (10 * 3)")]
        public void SystemConfigAccountsLimitMessages(int accounts, int sessions, int active, string expected)
        {
            // The active-session cap is accounts times sessions per account: with 10 and 3 the cap
            // is 30, so 31 fails and the message shows both factors.
            var config = new SystemConfigAccounts { MaxAccounts = accounts, MaxSessions = sessions, MaxActiveSessions = active };
            string msg;
            Assert.False(config.IsValid(out msg));
            Assert.Equal(expected, msg);
        }

        [Fact]
        public void SystemConfigAccountsAppMessagesAndSanitizedDate()
        {
            var config = new SystemConfigAccounts();
            string msg;
            // A new config passes the account limits, which default to 10 accounts as the messages
            // below show, and fails only on having no app permissions.
            Assert.False(config.IsValid(out msg));
            Assert.Equal("Nie przydzielono uprawnień do żadnej z aplikacji", msg);

            config.AppConfigs = new List<AppCfg> { null };
            Assert.False(config.IsValid(out msg));
            // A null entry fails with a message whose app name is empty, hence the double space.
            Assert.Equal("Konfiguracja uprawnień aplikacji  jest pusta", msg);

            config.AppConfigs = new List<AppCfg> { new AppCfg { AppId = 2, MaxClients = 11 } };
            Assert.False(config.IsValid(out msg));
            // 11 clients exceed the 10 accounts; with 5 clients, the next rule asks for a login
            // time limit.
            Assert.Equal("Ilość uprawnień do aplikacji Kontrakty (11) nie może być większa niż maksymalna liczba kont (10)", msg);

            config.AppConfigs[0].MaxClients = 5;
            Assert.False(config.IsValid(out msg));
            Assert.StartsWith("Wprowadź maksymalny czas logowania do aplikacji Kontrakty", msg);

            // An app entry with zero clients counts as no permission at all.
            config.AppConfigs = new List<AppCfg> { new AppCfg { AppId = 2 } };
            Assert.False(config.IsValid(out msg));
            Assert.Equal("Nie przydzielono uprawnień do żadnej z aplikacji", msg);

            config.AppConfigs[0].MaxClients = 5;
            config.AppConfigs[0].NotAfter = new DateTime(2027, 3, 1, 8, 30, 0);
            Assert.True(config.IsValid(out msg));
            // IsValid changes the config it checks: a NotAfter of 08:30 becomes 23:59:59 on the
            // same day.
            Assert.Equal(new DateTime(2027, 3, 1, 23, 59, 59), config.AppConfigs[0].NotAfter);
        }
    }
}
