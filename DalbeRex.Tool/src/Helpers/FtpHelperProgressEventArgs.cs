using System;

namespace DalbeRex.Tool.Helpers
{
    public class FtpHelperProgressEventArgs : EventArgs
    {
        private readonly long _current;
        private readonly long _total;

        public FtpHelperProgressEventArgs(FtpHelperAction action, long current, long total)
        {
            Action = action;
            _current = current;
            _total = total;
        }

        public FtpHelperAction Action { get; private set; }

        /// <summary>
        /// Percentage 0-100 of current in total; 0 when the total is unknown.
        /// </summary>
        public int Position
        {
            get
            {
                if (_total <= 0)
                {
                    return 0;
                }
                return (int)Math.Max(0, Math.Min(100, _current * 100 / _total));
            }
        }

        public string ActionText
        {
            get
            {
                switch (Action)
                {
                    case FtpHelperAction.Downloading:
                        return "Pobieranie";
                    case FtpHelperAction.WritingToDisk:
                        return "Zapisywanie na dysku";
                    case FtpHelperAction.Extracting:
                        return "Rozpakowywanie";
                    case FtpHelperAction.DeletingArchive:
                        return "Usuwanie archiwum";
                    default:
                        throw new NotImplementedException(Action.ToString());
                }
            }
        }
    }
}
