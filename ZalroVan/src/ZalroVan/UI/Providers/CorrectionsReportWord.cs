namespace ZalroVan.UI.Providers
{
}
