using System;
using System.Text;

namespace Formula.Core.Extensions
{
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendFrontWhiteSpace(this StringBuilder builder, string args)
        {
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            builder.Append(' ');
            // A null args still adds the space.
            builder.Append(args);
            return builder;
        }

        public static StringBuilder AppendBackWhiteSpace(this StringBuilder builder, string args)
        {
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            builder.Append(args);
            builder.Append(' ');
            return builder;
        }
    }
}
