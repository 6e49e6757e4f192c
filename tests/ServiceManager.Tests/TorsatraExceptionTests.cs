/*
 * Checks that ConnectionException.ToString gives only the type and message, without the inner
 * exception, until thrown; after throwing it adds a stack trace on a new line naming this test,
 * still without the inner text.
 */
using System;
using Com.Torsatra.ServiceManager.General;
using Xunit;

namespace ServiceManager.Tests
{
    public class TorsatraExceptionTests
    {
        [Fact]
        public void ToStringGivesTypeAndMessageWithoutInnerAndAddsStackOnceThrown()
        {
            var e = new ConnectionException("no route", new InvalidOperationException("inner text"));
            Assert.Equal(typeof(ConnectionException) + ": no route", e.ToString());

            try
            {
                throw e;
            }
            catch (ConnectionException thrown)
            {
                string text = thrown.ToString();
                Assert.StartsWith(typeof(ConnectionException) + ": no route" + Environment.NewLine, text);
                Assert.Contains(nameof(ToStringGivesTypeAndMessageWithoutInnerAndAddsStackOnceThrown), text);
                Assert.DoesNotContain("inner text", text);
            }
        }
    }
}
