namespace Formula.Services.Platform.Data
{
}
