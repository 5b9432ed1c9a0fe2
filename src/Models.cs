using System.Collections.Generic;
using Newtonsoft.Json;

namespace IptvPlayer.Models
{
    // The provider's player_api.php replies. Records compare by value, so an item fetched again or
    // read back from favorites.json counts as the same favourite.
    public record LiveStreamCategory
    {
        [JsonProperty("category_id")] public string CategoryId { get; set; }
        [JsonProperty("category_name")] public string CategoryName { get; set; }
    }

    public record VodCategory
    {
        [JsonProperty("category_id")] public string CategoryId { get; set; }
        [JsonProperty("category_name")] public string CategoryName { get; set; }
    }

    public record SeriesCategory
    {
        [JsonProperty("category_id")] public string CategoryId { get; set; }
        [JsonProperty("category_name")] public string CategoryName { get; set; }
    }

    public record LiveStream
    {
        /// <summary>
        /// This id becomes the last path segment of the play URL, e.g. 101 gives
        /// /live/demo/demo123/101.ts.
        /// </summary>
        [JsonProperty("stream_id")] public int StreamId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public record VodStream
    {
        [JsonProperty("stream_id")] public int StreamId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public record Series
    {
        [JsonProperty("series_id")] public int SeriesId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }

    public record SeriesSeason
    {
        [JsonProperty("season_number")] public int SeasonNumber { get; set; }
    }

    public record SeriesEpisode
    {
        /// <summary>
        /// Episode ids arrive as strings, unlike the int ids of streams and series, and are used as
        /// they come in the play URL.
        /// </summary>
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("container_extension")] public string ContainerExtension { get; set; }
    }

    public class SeriesInfoResponse
    {
        [JsonProperty("seasons")] public List<SeriesSeason> Seasons { get; set; }
        /// <summary>
        /// JSON object keys are always strings, so the season number keys this dictionary as text,
        /// e.g. "2".
        /// </summary>
        [JsonProperty("episodes")] public Dictionary<string, List<SeriesEpisode>> Episodes { get; set; }
    }

    public class VodInfoResponse
    {
        [JsonProperty("movie_data")] public VodMovieData MovieData { get; set; }
    }

    public class VodMovieData
    {
        /// <summary>
        /// The extension completes the film URL, e.g. 201 with "mkv" gives
        /// /movie/demo/demo123/201.mkv.
        /// </summary>
        [JsonProperty("container_extension")] public string ContainerExtension { get; set; }
    }
}
