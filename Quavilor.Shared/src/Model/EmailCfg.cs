/*
 * Holds outgoing mail settings and turns them into and out of one '|'-separated string of seven
 * fields: title, server, port, sender address, password, SSL flag and plain-text flag, the two
 * flags written as 0 or 1. The string constructor parses such a text with the static parser and
 * copies each field. Compile writes the fields back in the same order.
 */
using System;

namespace Quavilor.Shared.Model
{
	public class EmailCfg
	{
		public string Title { get; set; } = string.Empty;
		public string Server { get; set; } = string.Empty;
		public int Port { get; set; }
		public bool Ssl { get; set; }
		public bool IsPlainText { get; set; }
		public string SenderEmail { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;

		public EmailCfg(string valueStr)
		{
			EmailCfg cfg = Decompile(valueStr);
			Title = cfg.Title;
			Server = cfg.Server;
			Port = cfg.Port;
			SenderEmail = cfg.SenderEmail;
			Password = cfg.Password;
			Ssl = cfg.Ssl;
			IsPlainText = cfg.IsPlainText;
		}

		public EmailCfg() { }

		public string Compile()
		{
			return Compile(this);
		}

		public static EmailCfg Decompile(string valueStr)
		{
			var split = valueStr.Split('|');
			if (split.Length != 7)
			{
				// Any '|' inside a field adds a part and fails this count; an empty input gives
				// one part and throws as well.
				throw new Exception("Illegal character '|' in email config (probably in pwd)");
			}
			// A port or flag that is not an integer makes Convert throw a FormatException; any
			// flag other than 0 reads as true.
			return new EmailCfg
			{
				Title = split[0],
				Server = split[1],
				Port = Convert.ToInt32(split[2]),
				SenderEmail = split[3],
				Password = split[4],
				Ssl = Convert.ToBoolean(Convert.ToInt32(split[5])),
				IsPlainText = Convert.ToBoolean(Convert.ToInt32(split[6]))
			};
		}

		public static string Compile(EmailCfg cfg)
		{
			return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", cfg.Title, cfg.Server, cfg.Port, cfg.SenderEmail, cfg.Password,
				Convert.ToInt32(cfg.Ssl), Convert.ToInt32(cfg.IsPlainText));
		}
	}
}
