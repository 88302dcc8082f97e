using System;

namespace SYMETRO.Entities
{
    /// <summary>
    /// An entity known by its id in the store.
    /// </summary>
    public interface IIDEntity
    {
        int ID { get; }
    }

    public class IIDEntityEventArgs : EventArgs
    {
        public IIDEntityEventArgs(IIDEntity entity)
        {
            IID = entity;
        }

        public IIDEntity IID { get; private set; }
    }

    public delegate void IIDEntityEventHandler(object sender, IIDEntityEventArgs args);
}
