/*
 * Empty marker base for theme settings; subclasses add the stored properties.
 */
using Nop.Core.Configuration;

namespace ObneRia.Nop.Framework.Domain
{
    public class Base7SpikesThemeSettings : ISettings
    {
    }
}
