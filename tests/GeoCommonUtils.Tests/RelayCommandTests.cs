using GeoCommonUtils;
using Xunit;

public class RelayCommandTests
{
    [Fact]
    public void ExecutesActionAndRefusesWhenPredicateFails()
    {
        int runs = 0;
        bool allowed = false;
        IRelayCommand command = new RelayCommand(() => runs++, () => allowed);

        Assert.False(command.CanExecute(null));
        allowed = true;
        Assert.True(command.CanExecute(null));
        command.Execute(null);
        Assert.Equal(1, runs);
        Assert.True(new RelayCommand(() => { }).CanExecute(null));
    }
}
