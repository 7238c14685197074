/*
 * Checks that Json.NET reads a properties response into objects whose Properties value can be read
 * dynamically, can list its group names and serialises back to JSON.
 */
using LightboxCore.Model;
using Newtonsoft.Json;
using Xunit;

namespace LightboxCore.Tests
{
    public class ModelViewPropertiesTests
    {
        [Fact]
        public void PropertiesResponseReadsIntoObjectsWithDynamicProperties()
        {
            const string json = "{\"data\":{\"type\":\"properties\",\"collection\":[{\"objectid\":7,\"name\":\"Wall [7]\",\"externalId\":\"e-7\"," +
                                "\"properties\":{\"Dimensions\":{\"Length\":\"3 m\"},\"Identity Data\":{\"Mark\":\"W1\"}}}]}}";

            var response = JsonConvert.DeserializeObject<ModelViewPropertiesResponse>(json);

            ModelViewObjectProperties p = Assert.Single(response.Data.Collection);
            Assert.Equal(7, p.ObjectId);
            Assert.Equal("Wall [7]", p.Name);
            Assert.Equal("e-7", p.ExternalId);
            // Property groups come from arbitrary JSON keys, so they are read through dynamic. A
            // key containing a space, such as "Identity Data", cannot be a member access, so it is
            // checked through GetDynamicMemberNames instead.
            dynamic props = p.Properties;
            Assert.Equal("3 m", (string)props.Dimensions.Length);
            Assert.Contains("Identity Data", p.Properties.GetDynamicMemberNames());
            // Serialising Properties writes the nested group values back out.
            Assert.Contains("\"Mark\":\"W1\"", JsonConvert.SerializeObject(p.Properties));
        }
    }
}
