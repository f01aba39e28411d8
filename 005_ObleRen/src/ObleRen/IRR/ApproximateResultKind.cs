namespace ObleRen.IRR
{
    /// <summary>
    /// Specifies the kind of result from solving.
    /// </summary>
    public enum ApproximateResultKind
    {
        /// <summary>
        /// Result is an approximate solution.
        /// </summary>
        ApproximateSolution,
        /// <summary>
        /// Result is an exact solution.
        /// </summary>
        ExactSolution,
        /// <summary>
        /// Result is a solution which is not within the tolerance.
        /// </summary>
        NoSolutionWithinTolerance
    }
}
