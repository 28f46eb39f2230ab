/*
 * Checks that each line type keeps the builder it was given and reports its direction: a forward
 * line is not backward, and a backward line is.
 */
using ZaldaRo.ML.Builder;
using Xunit;

namespace Tests
{
    public class MLBuilderTests
    {
        [Fact]
        public void TextLinesKeepTheirBuilderAndDirection()
        {
            var builder = new TextBuilder();
            var forward = new ForwardTextLine(builder);
            var backward = new BackwardTextLine(builder);

            Assert.Same(builder, forward.Parent);
            Assert.Same(builder, backward.Parent);
            Assert.False(forward.IsBackward);
            Assert.True(backward.IsBackward);
        }
    }
}
