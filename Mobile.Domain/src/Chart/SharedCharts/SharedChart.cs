/*
 * Immutable identifier and title of a shared chart, with record value equality and positional
 * deconstruction.
 */
namespace Mobile.Domain.Chart.SharedCharts;

public record SharedChart : ISharedChart
{
	public long Id { get; init; }

	public string Title { get; init; }

	public SharedChart(long Id, string Title)
	{
		this.Id = Id;
		this.Title = Title;
	}

	public void Deconstruct(out long Id, out string Title)
	{
		Id = this.Id;
		Title = this.Title;
	}
}
