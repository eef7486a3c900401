/*
 * Generic data access contract over items of type T: add or update, log, delete and fetch by id,
 * list all items or those created on a given day, and list tags. Every method is asynchronous and
 * takes an optional SerializationType that defaults to Unknown.
 */
using Evvovel.Core.Data.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvovel.Core.Services
{
    public interface IServiceFabricAPI<T>
    {
        /// <summary>
        /// The parameter itemToAdd is a full item of type T, and the method returns a T.
        /// </summary>
        Task<T> AddOrUpdateAsync(T itemToAdd, SerializationType serializationType = SerializationType.Unknown);
        Task<bool> LogAsync(T itemToLog, SerializationType serializationType = SerializationType.Unknown);
        Task<bool> DeleteAsync(Guid id, SerializationType serializationType = SerializationType.Unknown);
        Task<List<T>> GetAllAsync(SerializationType serializationType = SerializationType.Unknown);
        Task<List<EvvovelTag>> GetAllTagsAsync(SerializationType serializationType = SerializationType.Unknown);
        Task<T> GetAsync(Guid id, SerializationType serializationType = SerializationType.Unknown);
        /// <summary>
        /// The date comes as separate month, day and year integers rather than a DateTime.
        /// </summary>
        Task<List<T>> GetAllByCreatedDay(int month, int day, int year, SerializationType serializationType = SerializationType.Unknown);
    }
}
