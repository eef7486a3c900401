/*
 * Saves models to a single JSON or XML file while serving every read and write from an internal
 * InMemoryRepository. EnsureLoaded reads the file lazily on the first call of any operation, and
 * after that the in-memory store is what all results come from. Each add or delete is applied in
 * memory first, and then the whole store is serialized over the file. The chosen SerializationType
 * picks both the deserializer on load and the serializer on write, so a file must be read back
 * with the same type it was written with.
 */
using Evvovel.Core.Helpers;
using System.Linq.Expressions;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// A simple file storage repository. JSON or XML. Using serialization through
    /// .NET
    /// </summary>
    public class SerializedFileRepository<TModel> : IFilterableDataRepository<TModel> where TModel : IGloballyUnique
    {
        private SerializationType SerializationType { get; set; }
        private string FilePath { get; set; }
        private InMemoryRepository<TModel> InMemoryRepository= new InMemoryRepository<TModel>();
        /// <summary>
        /// Set once the file has been read or found missing, and never reset, so later changes to
        /// the file on disk are not picked up by this instance.
        /// </summary>
        private bool Loaded = false;

        /// <summary>
        /// Construct an instance of the SerializedFileRepository
        /// </summary>
        /// <param name="serializationType"></param>
        public SerializedFileRepository(SerializationType serializationType, string filePath = null)
        {
            this.SerializationType = serializationType;
            // Only Json gets the .json extension; Xml and DataContractXml both use .xml.
            string extension = serializationType == SerializationType.Json ? ".json" : ".xml";
            if (filePath == null) //if not path provided, write it to the default repo directory
            {
                filePath = Path.Combine(FileSystemHelper.GetLocalFolder(), "SerializedRepo", typeof(TModel).Name, "RepoData" + extension);
            }
            this.FilePath = filePath;
            // The directory is created up front, so the first write can create the file directly.
            FileSystemHelper.EnsureDirectoryExists(Path.GetDirectoryName(FilePath));
        }

        ///<inheritdoc/>
        public async Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model, Guid userId)
        {
            await EnsureLoaded();
            OperationResult<TModel> result = await this.InMemoryRepository.AddOrUpdateAsync(model, userId);
            // The file is written after the in-memory change, so if the write throws, memory
            // already holds the change and the exception reaches the caller.
            await WriteDataStoreToFile();
            return result;
        }

        ///<inheritdoc/>
        [Obsolete("Use AddOrUpdateAsync with the user id specified")]
        public Task<OperationResult<TModel>> AddOrUpdateAsync(TModel model)
        {
            return AddOrUpdateAsync(model, Guid.Empty);
        }
        ///<inheritdoc/>
        public async Task<OperationResult<TModel>> DeleteAsync(Guid id, Guid userId)
        {
            await EnsureLoaded();
            OperationResult<TModel> result = await this.InMemoryRepository.DeleteAsync(id, userId);
            // A delete of a missing id still rewrites the file, because InMemoryRepository reports
            // success either way.
            await WriteDataStoreToFile();
            return result;
        }

        ///<inheritdoc/>
        [Obsolete("Use DeleteAsync with the user id specified")]
        public Task<OperationResult<TModel>> DeleteAsync(Guid id)
        {
            return DeleteAsync(id, Guid.Empty);
        }
        ///<inheritdoc/>
        public async Task<IEnumerable<TModel>> GetAllAsync()
        {
            await EnsureLoaded();
            return await this.InMemoryRepository.GetAllAsync();
        }
        ///<inheritdoc/>

        public async Task<IEnumerable<object>> GetAllObjectsAsync()
        {
            await EnsureLoaded();
            return await this.InMemoryRepository.GetAllObjectsAsync();
        }

        ///<inheritdoc/>
        public async Task<TModel> GetAsync(Guid id)
        {
            await EnsureLoaded();
            return await this.InMemoryRepository.GetAsync(id);
        }

        ///<inheritdoc/>

        public async Task<object?> GetObjectAsync(Guid id)
        {
            return await GetAsync(id);
        }
        ///<inheritdoc/>
        public async Task<IEnumerable<TModel>> GetFilteredAsync(Expression<Func<TModel, bool>> predicate)
        {

            await EnsureLoaded();
            return await this.InMemoryRepository.GetFilteredAsync(predicate);
        }

        ///<inheritdoc/>
        public async Task<PageResult<TModel>> GetPageAsync(Expression<Func<TModel, bool>> predicate = null, IEnumerable<OrderingConfiguration<TModel>> orderBy = null, int pageSize = 0, int pageNumber = 0)
        {


            await EnsureLoaded();
            return await this.InMemoryRepository.GetPageAsync(predicate, orderBy, pageSize, pageNumber);
        }

        private async Task EnsureLoaded()
        {
            if (!Loaded)
            {
                if (!File.Exists(FilePath))
                {
                    // With no file yet, the store starts empty and the first write creates the
                    // file.
                    Loaded = true;
                    return;
                }
                string fileContent = await File.ReadAllTextAsync(FilePath);
                // If SerializationType matches none of the branches below, models stays empty and
                // nothing is loaded.
                IEnumerable<TModel> models = Enumerable.Empty<TModel>();
                if (this.SerializationType == SerializationType.Json)
                {
                    models = JsonHelper.DeserializeFromJson<List<TModel>>(fileContent);
                }
                else if (this.SerializationType == SerializationType.Xml)
                {
                    models = XMLHelper.DeserializeGenericXML<List<TModel>>(fileContent);

                }
                else if (this.SerializationType == SerializationType.DataContractXml)
                {
                    models = XMLHelper.DeserializeDataContractXML<List<TModel>>(fileContent);
                }

                // Loading goes through AddOrUpdateAsync, which stamps Created and CreatedBy, so
                // each record's stored values are put back after it is added.
                foreach (TModel model in models)
                {
                    // Models that are not IAuditable get null here and skip the restore below.
                    IAuditable audit = model as IAuditable;
                    DateTime created = audit?.Created ?? default;
                    Guid createdBy = audit?.CreatedBy ?? default;
                    await this.InMemoryRepository.AddOrUpdateAsync(model, Guid.Empty);
                    if (audit != null)
                    {
                        audit.Created = created;
                        audit.CreatedBy = createdBy;
                    }
                }
                // Loaded is set only after every model has been added, so if reading or
                // deserializing throws, the next call reads the file again. Records already added
                // are then replaced by Id rather than duplicated.
                Loaded = true;
            }
        }

        private async Task WriteDataStoreToFile()
        {
            // Serializes every stored model, so each write replaces the whole file rather than
            // appending to it.
            List<TModel> cachedItems = (await this.InMemoryRepository.GetAllAsync()).ToList();
            string xmlOutput = string.Empty;
            if (this.SerializationType == SerializationType.Json)
            {
                xmlOutput = JsonHelper.SerializeToJson(cachedItems);
            }
            else if (this.SerializationType == SerializationType.Xml)
            {
                xmlOutput = XMLHelper.SerializeToGenericXML(cachedItems);
            }
            else if (this.SerializationType == SerializationType.DataContractXml)
            {
                xmlOutput = XMLHelper.SerializeToDataContractXML(cachedItems);
            }
            // For an unmatched SerializationType the output stays empty, and an empty file is
            // written.
            await File.WriteAllTextAsync(this.FilePath, xmlOutput);
        }
    }
}
