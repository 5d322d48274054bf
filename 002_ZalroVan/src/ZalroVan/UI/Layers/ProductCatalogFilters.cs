namespace ZalroVan.UI.Layers
{
}
