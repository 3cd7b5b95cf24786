/*
 * Describes one imported file: its name, the number of entries it held, how many succeeded, and
 * its hash.
 */
namespace BLL.DTO.ExportFiles
{
    public class ExportFilesCreateDTO
    {
        public string FileName { get; set; }

        public int CountAll { get; set; }

        public int CountSuccessful { get; set; }

        public string Hash { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// This is the only constructor, so all four values are required; CreateTime is always set
        /// to the current UTC time and callers cannot pass it in.
        /// </summary>
        public ExportFilesCreateDTO(string fileName, int countAll, int countSuccessful, string hash)
        {
            FileName = fileName;
            CountAll = countAll;
            CountSuccessful = countSuccessful;
            Hash = hash;
            CreateTime = DateTime.UtcNow;
        }
    }
}
