using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Custom map log detail
    /// </summary>
    public class MapCustomDetail
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapCustomDetail"/> class
        /// </summary>
        /// <param name="name">Custom name</param>
        /// <param name="category">Custom category</param>
        public MapCustomDetail(string name, string category)
        {
            // Name and category are both required. Param1 to Param4 and EventValues are optional
            // and can stay null.
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Category = category ?? throw new ArgumentNullException(nameof(category));
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        [JsonProperty("nm")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets param 1
        /// </summary>
        public string Param1 { get; set; }

        /// <summary>
        /// Gets or sets param 2
        /// </summary>
        public string Param2 { get; set; }

        /// <summary>
        /// Gets or sets param 3
        /// </summary>
        public string Param3 { get; set; }

        /// <summary>
        /// Gets or sets param 4
        /// </summary>
        public string Param4 { get; set; }

        /// <summary>
        /// Gets or sets the event values
        /// </summary>
        [JsonIgnore]
        public MapEventProps EventValues { get; set; }

        /// <summary>
        /// Gets the event values (serializable)
        /// </summary>
        [JsonProperty("evt")]
        public IDictionary<string, long> Values => EventValues?.Values;
    }
}
