/*
 * One call starts initialization and returns a string; an event later reports completion with a
 * bool.
 */
using System;

using ZalroVan.Configurations;

namespace ZalroVan.UI.Models
{
    internal interface IExtraFunctionViewModel
    {
        event EventHandler<bool> InitializationCompleted;

        string StartInitialization();
    }
}
