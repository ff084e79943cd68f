using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Persistence
{
    public interface IPersistenceService
    {
        /// <summary>
        /// Non-generic lookup by runtime type; the generic form below requires a parameterless
        /// constructor.
        /// </summary>
        IRootMemento GetMementoByType(Type type);

        /// <summary>
        /// Starts the loading process.
        /// </summary>
        void LoadAsync();

        /// <summary>
        /// Starts the saving process.
        /// </summary>
        Task SaveAsync();

        /// <summary>
        /// Starts the saving process for a specified memento type.
        /// </summary>
        Task SaveMementoByTypeAsync(Type type);

        /// <summary>
        /// The new() constraint lets the memento be built with a parameterless constructor; the
        /// public modifier on an interface member is legal from C# 8.
        /// </summary>
        public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new();

        /// <summary>
        /// Checks if file for a specified memento type exists.
        /// This could be required without memento itself and <c>LoadAsync</c> method where <see cref="IRootMemento"/> with empty <c>CreateInstanceAndRestore</c> method could produce an unexpected behavior (yet only for new versions of the application).
        /// </summary>
        /// <param name="mementoType">Type of a <see cref="IRootMemento"/></param>
        /// <returns><c>true</c> if a file for the memento type exists; otherwise <c>false</c></returns>
        bool CheckIfMementoFileExists(Type mementoType);
    }
}
