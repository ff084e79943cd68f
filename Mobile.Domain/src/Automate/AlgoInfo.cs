/*
 * An immutable record that pairs a local title and a numeric algorithm id with its AlgoType; every
 * value is fixed once by the constructor.
 */
using System;

namespace Mobile.Domain.Automate
{
    public class AlgoInfo
    {
        public AlgoInfo(string localTitle, long algorithmId, AlgoType type)
        {
            LocalTitle = localTitle;
            AlgorithmId = algorithmId;
            Type = type;
        }

        public string LocalTitle { get; }

        public long AlgorithmId { get; }

        public AlgoType Type { get; }
    }
}
