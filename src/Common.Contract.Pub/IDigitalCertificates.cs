/*
 * Declares the certificate service calls that build a mobile code for an employee and check a
 * typed code against it.
 */
namespace Common.Contract.Pub
{
    /// <summary>
    /// 数字证书服务
    /// </summary>
    public interface IDigitalCertificates
    {
        void BuildMobileCode(string employeeCode);
        bool ComparisonMobileCode(string employeeCode, string code);
    }
}
