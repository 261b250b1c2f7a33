/*
 * Checks that SimpleNameWorker and RegExNameWorker agree on matching and replacing, case-sensitive
 * or not, and that a new Testing reports id 3.
 */
using UniversalRenameTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests {
	[Theory]
	[InlineData("Cube", false, "BigCube", true)]
	[InlineData("cube", false, "BigCube", false)]
	[InlineData("cube", true, "BigCUBE", true)]
	public void NameWorkers_TellWhetherANameMatches(string condition, bool ignoreCase, string name, bool wanted) {
		Assert.Equal(wanted, new SimpleNameWorker(condition, ignoreCase).IsWantedName(name));
		Assert.Equal(wanted, new RegExNameWorker(condition, ignoreCase).IsWantedName(name));
	}

	/// <summary>
	/// Count 1 replaces only the first match, 0 replaces none, and -1 replaces all non-overlapping
	/// matches from the left, so "aaaaa" gives "XXa"; ignoreCase decides whether "AB" and "Ab"
	/// match "ab".
	/// </summary>
	[Theory]
	[InlineData("aa", false, "aaaaa", 1, "Xaaa")]
	[InlineData("aa", false, "aaaaa", -1, "XXa")]
	[InlineData("aa", false, "aaaaa", 0, "aaaaa")]
	[InlineData("ab", true, "ABcAbd", -1, "XcXd")]
	[InlineData("ab", true, "ABcAbd", 1, "XcAbd")]
	[InlineData("ab", false, "ABcabd", -1, "ABcXd")]
	public void NameWorkers_ReplaceUpToCountMatches(string condition, bool ignoreCase, string name, int count, string replaced) {
		Assert.Equal(replaced, new SimpleNameWorker(condition, ignoreCase).Replace(name, "X", count));
		Assert.Equal(replaced, new RegExNameWorker(condition, ignoreCase).Replace(name, "X", count));
	}

	[Fact]
	public void ANewTestingHasId3() {
		Assert.Equal(3, new Testing().getId());
	}
}
