/*
 * Plain data carriers for a company and for the logged-in user.
 */
namespace Common.DataType.Pub
{
    public class Company_DataContract_Object
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class UserInfo_DataContract_Object
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// CompanyID is the company in force, separate from the two candidate IDs FirstCompanyID
        /// and SecondCompanyID.
        /// </summary>
        public int CompanyID { get; set; }
        public int FirstCompanyID { get; set; }
        public int SecondCompanyID { get; set; }
    }
}
