/*
 * Converts a source to an image by running an external command-line tool that writes a temporary
 * file, then copies that file to the target. A watermark is added if the application reports that
 * it is not registered. The fallback NullConverter accepts the same call and does nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using GalroNix.Framework;
using App.Imaging;
using App.Resources;

namespace App.Conversion
{
    public class HtmlToImageConverter : ConverterBase
    {
        public HtmlToImageConverter()
        {
            CommandArguments = StringTable.ConverterLocatorFormat();
            CommandArgumentsForHttp = StringTable.ConverterArgumentsFormat();

        }
        public override void Convert(string source, string target)
        {
            using (FileNameTag filetag = FileNameTag.Create(StringTable.ToolPath()))
            {
                string tmpfile = filetag.GetFileNameTag();

                // The format fills {0} with the source and {1} with the temporary output path.
                string cmdargs = string.Format(CommandArgumentsForHttp, source, tmpfile);
                // The tool's executable path is built from the tool directory.
                string cmdfile = string.Format(CommandArguments, ExternalProcessRunner.GetToolDirectory());
                using (Process ps =ExternalProcessRunner.ExecuteProcessCmd(cmdfile, cmdargs, true))
                {
                    // A non-zero exit code and a missing output file are both treated as failure.
                    if (ps.ExitCode != 0 || !File.Exists(tmpfile))
                    {
                        throw new Exception(GalroNix.WeHtmlToImage.Startup.Properties.Resources.FailedToGenerateImageFile);
                    }
                }

                // File.Copy without overwrite throws if the target already exists.
                File.Copy(tmpfile, target);
                if (!File.Exists(target))
                {
                    throw new Exception(GalroNix.WeHtmlToImage.Startup.Properties.Resources.FailedToGenerateImageFile);
                }
            }
            // The watermark is drawn on the copied target, after the temporary file's using block
            // has ended.
            if(!((AppSettings)GalroNix.AppFramework.AppContextCommonGeneric<AppIdentity>.Default).IsRegistered() && File.Exists(target))
                ImageTools.WatermarkFile(target, StringTable.WatermarkText());
        }
    }
}

namespace App.Fallback
{
    /// <summary>
    /// Does nothing, leaving no output at the target.
    /// </summary>
    public class NullConverter : FallbackConverterBase
    {
        public override void Convert(string source, string target)
        {

        }
    }
}
