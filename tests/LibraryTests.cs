using UniversalRenameTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests {
	[Fact]
	public void ANewTestingHasId3() {
		Assert.Equal(3, new Testing().getId());
	}
}
