/*
 * Builds the image resource config list for the base config parser from the JSON object's "images"
 * array. Each array element becomes one entry, deserialized with Json.NET, and the list keeps the
 * array's order.
 */
using System.Collections.Generic;
using Formula.Data.Configs;
using Formula.Data.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Data.ImageResource
{
    public class ImageResourceConfigParser : ConfigParser<IList<ImageResourceConfig>>
    {
        public ImageResourceConfigParser(IConfigLogger configLogger) : base(configLogger)
        {
        }

        protected override IList<ImageResourceConfig> Parse(JObject jObject)
        {
            var images = jObject.GetValueAsArray("images");
            var result = new List<ImageResourceConfig>();
            foreach (var image in images)
            {
                // Each element is turned back into JSON text and deserialized separately, so one
                // entry's fields never mix with another's.
                var resultImg = JsonConvert.DeserializeObject<ImageResourceConfig>(image.ToString());
                result.Add(resultImg);
            }

            return result;
        }
    }
}
