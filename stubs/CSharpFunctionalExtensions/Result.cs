// Stand-in for CSharpFunctionalExtensions' Result: a value or an error text.
using System;

namespace CSharpFunctionalExtensions
{
    public static class Result
    {
        public static Result<T> Ok<T>(T value)
        {
            return new Result<T>(true, value, null);
        }

        /// <summary>
        /// A null error is accepted here; CSharpFunctionalExtensions throws when a failure is given
        /// no error text.
        /// </summary>
        public static Result<T> Fail<T>(string error)
        {
            return new Result<T>(false, default(T), error);
        }
    }

    public struct Result<T>
    {
        private readonly T value;

        private readonly string error;

        internal Result(bool isSuccess, T value, string error)
        {
            IsSuccess = isSuccess;
            this.value = value;
            this.error = error;
        }

        public bool IsSuccess { get; }

        public bool IsFailure => !IsSuccess;

        public T Value => IsSuccess ? value : throw new InvalidOperationException("There is no value for failure.");

        public string Error => IsSuccess ? throw new InvalidOperationException("There is no error message for success.") : error;
    }
}
