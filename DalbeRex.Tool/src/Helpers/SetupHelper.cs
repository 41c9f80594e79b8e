/*
 * Loads and saves the tool's setup object as JSON through the options manager, caching it in a
 * static field. The Setup getter reads it lazily and blocks until the asynchronous read finishes.
 * WriteSetupAsync serializes the cached object, creating a default one first if nothing was read.
 */
using System;
using System.Threading.Tasks;
using Quavilor.Shared;
using Quavilor.Shared.Apps.Tools;
using DalbeRex.Tool.Model;

namespace DalbeRex.Tool.Helpers
{
    internal static class SetupHelper
    {
        /// <summary>
        /// Null until a read succeeds or a write creates defaults; once set, Setup returns it
        /// without reading again.
        /// </summary>
        private static DtoToolSetup _dto = null;

        public static DtoToolSetup Setup
        {
            get
            {
                if (_dto == null)
                {
                    // StartNew with an async lambda returns a task that completes at the lambda's
                    // first await, so this source is what signals the real end of the read.
                    var taskCompletion = new TaskCompletionSource<bool>();
                    var result = false;
                    // Runs on a thread-pool thread, so its awaits resume without the caller's
                    // synchronization context while the caller waits below. A failure of the read
                    // is handed to the waiting caller.
                    Task.Factory.StartNew(async () =>
                    {
                        try
                        {
                            result = await ReadSetupAsync();
                            taskCompletion.SetResult(result);
                        }
                        catch (Exception ex)
                        {
                            taskCompletion.SetException(ex);
                        }
                    });
                    // A read exception surfaces here wrapped in an AggregateException.
                    taskCompletion.Task.Wait();
                    if (!result)
                    {
                        return null;
                    }
                }
                return _dto;
            }
        }

        /// <summary>
        /// Null JSON returns false and leaves the cache unchanged; an empty string gives a default
        /// object.
        /// </summary>
        public static async Task<bool> ReadSetupAsync()
        {
            var json = await Program.Logic.OptionsManager.GetOptionsAsync(ApplicationEnum.QuavilorTool);
            if (json == null)
            {
                return false;
            }

            if (json == string.Empty)
            {
                _dto = new DtoToolSetup();
            }
            else
            {
                _dto = ObjectSerializers.ReadFromString<DtoToolSetup>(json);
            }
            return true;
        }

        public static async Task<bool> WriteSetupAsync()
        {
            if (_dto == null)
            {
                _dto = new DtoToolSetup();
            }

            string json = string.Empty;
            // The serializer returns its output through the ref argument.
            ObjectSerializers.WriteToString(ref json, _dto);

            return await Program.Logic.OptionsManager.SetOptionsAsync(ApplicationEnum.QuavilorTool, json);
        }
    }
}
