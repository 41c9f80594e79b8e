/*
 * Each test puts the activation token in place, or removes it, at the tool's token path. It then
 * runs a Validator built over one TestControls, which fills both of its first two arguments and
 * records every prompt in order. WriteToken serializes a fixed token with a 24-hour limit, so only
 * CreateTimeUtc decides how old the token is. ValidateAsync asserts the result of
 * ValidateAndDownloadAsync and returns the validator for further checks. Tests that write the
 * token delete it in finally, because every test shares that one file.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DalbeRex.Tool.Logic;
using DalbeRex.Tool.Views;
using Quavilor.Shared;
using Quavilor.Shared.Apps.Tools;
using Quavilor.Shared.Model;
using Xunit;

namespace DalbeRex.Tests.Apps
{
    /// <summary>
    /// The install job's licence validation, against the licence stand-in started by tests/run.sh.
    /// </summary>
    public class LicenseTests
    {
        private readonly string _tokenPath = PathProvider.GetActTokenPath(ApplicationEnum.QuavilorTool);

        /// <summary>
        /// xUnit builds a new instance for each test, so the runtime is started before every one of
        /// them.
        /// </summary>
        public LicenseTests()
        {
            ToolRuntime.Start();
        }

        private void WriteToken(DateTime createTimeUtc)
        {
            string json = string.Empty;
            ObjectSerializers.WriteToString(ref json, new LicenseActivationToken
            {
                CustomerId = 42,
                LicenseId = 7,
                LicenseNumber = "abcde12345fghij67890klmno",
                NotAfterHours = 24,
                CreateTimeUtc = createTimeUtc
            });
            File.WriteAllText(_tokenPath, json);
        }

        private async Task<Validator> ValidateAsync(bool expected, TestControls controls)
        {
            var validator = new Validator(controls, controls, new MainLogic());
            Assert.Equal(expected, await validator.ValidateAndDownloadAsync());
            return validator;
        }

        [Fact]
        public async Task WithoutTokenAccessIsDenied()
        {
            File.Delete(_tokenPath);
            var controls = new TestControls();
            await ValidateAsync(false, controls);
            Assert.Equal("Odmowa dostępu", controls.Prompts[controls.Prompts.Count - 1]);
        }

        [Fact]
        public async Task ExpiredTokenIsDenied()
        {
            // Created 25 hours ago against NotAfterHours = 24, so the token is one hour past its
            // limit; the single expected prompt shows that denial comes before any attempt to
            // reach the licence service.
            WriteToken(DateTime.UtcNow.AddHours(-25));
            try
            {
                var controls = new TestControls();
                await ValidateAsync(false, controls);
                Assert.Equal(new[] { "Odmowa dostępu" }, controls.Prompts);
            }
            finally
            {
                File.Delete(_tokenPath);
            }
        }

        [Fact]
        public async Task ServiceRefusalEndsValidationWithItsReason()
        {
            // One hour old, well inside the 24 hours, so validation goes on to the service, and
            // the test checks that service's refusal.
            WriteToken(DateTime.UtcNow.AddHours(-1));
            try
            {
                var controls = new TestControls();
                var validator = await ValidateAsync(false, controls);
                Assert.Equal("Licencja nie została potwierdzona przez usługę licencyjną", validator.Error);
                Assert.Equal("Łączenie z usługą licencyjną...", controls.Prompts[0]);
                // After the refused licence, SetVersionInfoAsync also fails and leaves its own
                // message as the last prompt.
                Assert.False(await validator.SetVersionInfoAsync());
                Assert.Equal("Wyjątek systemu wersji", controls.Prompts[controls.Prompts.Count - 1]);
            }
            finally
            {
                File.Delete(_tokenPath);
            }
        }
    }
}
