/*
 * Indexes mailbox settings by mail type. The constructor wraps each mail entry and keys it by its
 * type, and getMailTypeConfig returns the entry for a type, falling back to the entry for type 0.
 */
using System.Collections.Generic;
using PB;

public class ConfigMailBox
{
	private PropertyMailBox _property;
	Dictionary<MailType, ConfigMailBoxMail> _configMailBoxMailMap;

	public ConfigMailBox(PropertyMailBox property)
	{
		_property = property;

		_configMailBoxMailMap = new Dictionary<MailType, ConfigMailBoxMail>();
		for (int i = 0; i < _property.propertyMailBoxMailList.Count; i++)
		{
			ConfigMailBoxMail configMailBoxMail = new ConfigMailBoxMail(_property.propertyMailBoxMailList[i]);
			// Add throws ArgumentException if two entries share a mail type.
			_configMailBoxMailMap.Add((MailType)configMailBoxMail.mailType, configMailBoxMail);
		}
	}

	public int checkSeconds { get { return _property.checkSeconds; } }

	public ConfigMailBoxMail getMailTypeConfig(MailType mailType)
	{
		if (_configMailBoxMailMap.ContainsKey(mailType))
		{
			return _configMailBoxMailMap[mailType];
		}
		// Throws KeyNotFoundException when neither the requested type nor type 0 is configured.
		return _configMailBoxMailMap[0];
	}
}

public class ConfigMailBoxMail
{
	private PropertyMailBoxMail _property;

	public ConfigMailBoxMail(PropertyMailBoxMail property)
	{
		_property = property;
    }

	public int mailType { get { return _property.mailType; } }
	public int expireHour { get { return _property.expireHour; } }
}
