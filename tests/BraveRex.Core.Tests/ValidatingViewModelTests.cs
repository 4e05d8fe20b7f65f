using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BraveRex.ViewModels;
using Xunit;

namespace BraveRex.Core.Tests
{
    public class ValidatingViewModelTests
    {
        class Footing : ValidatingViewModel
        {
            [Range(0.1, 10.0, ErrorMessage = "width out of range")]
            public double Width { get; set; } = 1.0;

            [Required(ErrorMessage = "name required")]
            public string Name { get; set; } = "F1";

            public bool Check(string property, object value) => ValidateProperty(property, value);

            public bool CheckAll() => ValidateViewModel(true);
        }

        [Fact]
        public void PropertyErrorsAreRaisedAndCleared()
        {
            var vm = new Footing();
            var info = (IDataErrorInfo)vm;

            Assert.False(vm.Check("Width", 12.0));
            Assert.True(vm.HasErrors);
            Assert.Equal("width out of range", info["Width"]);
            Assert.Equal(new[] { "width out of range" }, vm.GetErrors("Width").Cast<string>());
            Assert.Null(info["Name"]);

            Assert.True(vm.Check("Width", 2.0));
            Assert.False(vm.HasErrors);
            Assert.Null(info["Width"]);
            Assert.Empty(vm.GetErrors("Width").Cast<string>());
        }

        [Fact]
        public void WholeModelValidationStoresErrorsPerProperty()
        {
            var vm = new Footing { Width = 0.0, Name = null };

            Assert.False(vm.CheckAll());
            Assert.Equal("width out of range", ((IDataErrorInfo)vm)["Width"]);
            Assert.Equal("name required", ((IDataErrorInfo)vm)["Name"]);

            ((IValidatingViewModel<string>)vm).ClearErrors("Name");
            Assert.Null(((IDataErrorInfo)vm)["Name"]);
            Assert.True(vm.HasErrors);
        }

        [Fact]
        public void WholeModelValidationClearsErrorsOnceFieldsAreFixed()
        {
            var vm = new Footing { Width = 0.0, Name = null };
            Assert.False(vm.CheckAll());

            vm.Width = 2.0;
            vm.Name = "F2";
            Assert.True(vm.CheckAll());
            Assert.False(vm.HasErrors);
            Assert.Null(((IDataErrorInfo)vm)["Width"]);
        }
    }
}
