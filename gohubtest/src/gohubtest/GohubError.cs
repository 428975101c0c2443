/*
 * Turns the native last-error state into exceptions. A GohubError's message is read from the
 * native code, title and text when it is constructed, and CheckLastError throws one whenever that
 * code is nonzero.
 */
using System;
using LordaLia.Gohub;

namespace LordaLia.gohubtest
{
    class GohubError : ApplicationException
    {
        public GohubError() : base(FormatLastError())
        {
        }

        public static void CheckLastError()
        {
            if (GohubClient.gohub_last_error_code() != 0)
                throw new GohubError();
        }

        public static string FormatLastError()
        {
            return string.Format("Gohub test error [{0}] -- {1}\n{2}", GohubClient.gohub_last_error_code(), GohubClient.gohub_last_error_title(), GohubClient.gohub_last_error_text());
        }
    }
}
