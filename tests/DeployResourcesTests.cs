using System.Reflection;
using Alvovio.VELMERIX.DeployResources;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    public class DeployResourcesTests
    {
        [Fact]
        public void EveryPropertyOfBothTablesReturnsItsText()
        {
            int count = 0;
            foreach (System.Type table in new[] { typeof(Resource), typeof(MsiResource) })
            {
                foreach (PropertyInfo property in table.GetProperties(BindingFlags.Public | BindingFlags.Static))
                {
                    if (property.PropertyType == typeof(string))
                    {
                        Assert.False(string.IsNullOrWhiteSpace((string)property.GetValue(null)), property.Name);
                        count++;
                    }
                }
            }
            Assert.Equal(1108 + 26, count);

            // a text meant to be formatted holds its placeholder
            Assert.Equal("Running setup", string.Format(Resource.Running_0_, "setup"));
        }
    }
}
