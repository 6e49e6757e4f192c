/*
 * Converts animation settings between transport and domain form as extension methods. Reading
 * always builds the default file item first, then adds an explicit file only when the transport
 * carries one. Writing sends the time in milliseconds and sends a file only when the config is not
 * on its default. A config on its default therefore sends no file and reads back with only the
 * default.
 */
using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

using static Com.Torsatra.ServiceManager.Reports.Common.TLConverter;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.Transport
{
    public static class AnimationConfigTransportConverter
    {
        public static async Task<AnimationConfig> CreateAsync(this TAnimationConfig tAnimationConfig, IServer server)
        {
            // The default file is converted first because the AnimationConfig constructor needs
            // it; both file conversions run against the given server.
            var defaultFileStorageItem = await tAnimationConfig.defaultFile.CreateAsync(server);

            var animationConfig = new AnimationConfig(defaultFileStorageItem)
            {
                Enabled = tAnimationConfig.enabled,
                Time = GetTimeSpan(tAnimationConfig.timeMillis),
            };

            // With a null file SetFile is skipped, so the config keeps only the default file item.
            if (tAnimationConfig.file != null)
            {
                var fileStorageItem = await tAnimationConfig.file.CreateAsync(server);
                animationConfig.SetFile(fileStorageItem);
            }

            return animationConfig;
        }

        public static TAnimationConfig ConvertToTransport(this AnimationConfig animationConfig)
        {
            var t = new TAnimationConfig
            {
                enabled = animationConfig.Enabled,
                timeMillis = PrepareMilliseconds(animationConfig.Time),
            };

            // Only a non-default config sends its file; defaultFile is never set on the transport
            // here.
            if (!animationConfig.IsDefault)
            {
                t.file = animationConfig.File.ConvertToTransport();
            }

            return t;
        }
    }
}
