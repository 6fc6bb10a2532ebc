/*
 * XAML markup extension that turns its Source text into an image loaded from a resource embedded
 * in this assembly.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalveZa.Renders
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) =>
            ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
    }
}
