/*
 * Converts avatar content between transport objects and AvatarContent entities in both directions.
 * Loading resolves each image through the file storage converter against the server, while saving
 * turns the id into a transport guid and the image back into its transport form. Only the
 * list-level methods are public. They call the private single-item overloads through method
 * groups.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Transport
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;
    using Reports.Common.FileStorage.Transport;
    using TransportLayer;
    using TL = Com.Torsatra.ServiceManager.Reports.Common.TLConverter;

    public static class AvatarContentTransportConverter
    {
        public static async Task<IReadOnlyList<AvatarContent>> CreateListAsync(
            this TAvatarContent[] avatars,
            IServer server)
        {
            // A null array yields an empty list. Otherwise all items are converted concurrently,
            // and Task.WhenAll keeps the results in input order.
            return avatars == null
                ? new AvatarContent[] { }
                : await Task.WhenAll(avatars
                    .Select(avatar => avatar.CreateAsync(server)));
        }

        private static async Task<AvatarContent> CreateAsync(
            this TAvatarContent transport,
            IServer server)
        {
            var avatarId = transport.guid.GetBaseGUID();
            // The file task is awaited at once, so each item's image lookup is its only awaited
            // step.
            var fileTask = transport.image.CreateAsync(server);
            var file = await fileTask;
            return new AvatarContent(
                avatarId,
                file);
        }

        public static TAvatarContent[] ConvertToTransport(
            this IEnumerable<AvatarContent> avatars)
        {
            // The method group resolves to the private single-avatar overload below, not to this
            // method.
            return avatars
                .Select(ConvertToTransport)
                .ToArray();
        }

        private static TAvatarContent ConvertToTransport(
            this AvatarContent avatar)
        {
            return new TAvatarContent
            {
                guid = TL.PrepareGuid(avatar.Id),
                image = avatar.Image.ConvertToTransport()
            };
        }
    }
}
