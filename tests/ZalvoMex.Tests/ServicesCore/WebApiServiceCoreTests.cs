using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Formula.Services.Core;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.ServicesCore
{
    public class WebApiServiceCoreTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        private class ItemService : WebApiServiceCore
        {
            public ItemService(string baseUri) : base(baseUri, 10) { }
        }

        [Fact]
        public async Task Get_and_post_go_through_the_rest_client_as_camel_case_json()
        {
            using (var server = new LocalHttpServer(r => r.Method == "GET"
                ? (200, "{\"name\":\"a\",\"count\":2}")
                : (200, r.Body)))
            using (var service = new ItemService(server.BaseUri))
            {
                var got = await service.GetAsync<Item>("/items/1");
                var posted = await service.PostAsync<Item>("/items", new Item { Name = "b", Count = 3 });

                Assert.Equal("a", got.Name);
                Assert.Equal(2, got.Count);
                Assert.Equal("b", posted.Name);
                Assert.Equal(3, posted.Count);
                var post = server.Requests.Last();
                Assert.Equal("/items", post.PathAndQuery);
                Assert.Contains("\"count\":3", post.Body);
                Assert.Equal("application/json", post.Headers["Content-Type"]);
            }
        }

        [Fact]
        public async Task A_server_error_comes_back_as_a_response_not_an_exception()
        {
            using (var server = new LocalHttpServer(r => (500, "{\"error\":\"boom\"}")))
            using (var service = new ItemService(server.BaseUri))
            {
                var response = await service.GetAsync("/fails");

                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.False(response.IsSuccessful);
                Assert.Contains("boom", response.Content);
            }
        }
    }
}
