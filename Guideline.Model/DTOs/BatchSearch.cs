/*
 * Collects the outcome of a batch of searches: found classifications go into SuccessfulSearches
 * and failure texts into Failures, and every count and flag is worked out from those two lists on
 * each read.
 */
using System.Collections.Generic;

namespace Guideline.Model.DTOs
{
    public class BatchSearch
    {
        public int SuccessCount
        {
            get
            {
                return SuccessfulSearches.Count;
            }
        }

        public int FailureCount
        {
            get
            {
                return Failures.Count;
            }
        }

        public int TotalCount
        {
            get
            {
                return SuccessCount + FailureCount;
            }
        }

        public bool CompleteSuccess
        {
            get
            {
                return FailureCount == 0 && SuccessCount > 0;
            }
        }

        /// <summary>
        /// True whenever nothing succeeded, including an empty batch with no failures;
        /// CompleteSuccess needs at least one success and no failures.
        /// </summary>
        public bool CompleteFailure
        {
            get
            {
                return SuccessCount == 0;
            }
        }

        public List<SimpleClassificationDTO> SuccessfulSearches = new List<SimpleClassificationDTO>();

        public List<string> Failures = new List<string>();
    }
}
