/*
 * Parameterless factory delegate that returns an IWebApiService each time it is invoked.
 */
using Formula.Services.Services;

namespace Formula.Services.Platform.Services
{
    public delegate IWebApiService WebApiServiceCreator();
}
