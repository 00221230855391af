-- The system parameters chosen in the wizard.
INSERT INTO parameter (name, value, description) SELECT v.name, v.value, v.description FROM (VALUES
    ('ENL', '@ENL@', 'Extension number length'),
    ('VERSION', '@VERSION@', 'Version'),
    ('BUILD', '@BUILD@', 'Build version'),
    ('APPPATH', '@APPPATH@', 'Application Installed Path'),
    ('IVRPROPMPTPATH', '@IVRPROMPTPATH@', 'Path for the ivr prompt file'),
    ('MLSRVADDR', '@MLSRVADDR@', 'SMTP server address'),
    ('MLSRVPORT', '@MLSRVPORT@', 'SMTP server port'),
    ('MLFROMADDR', '@MLFROMADDR@', 'Senders e-mail address for notifications'),
    ('WEBSERVERUSER', '@WEBSERVERUSER@', 'The admin ID'),
    ('WEBSERVERPASS', '@WEBSERVERPASS@', 'The admin pass'),
    ('OPERATOR', '@OPERATOR@', 'Operator extension number'),
    ('VMAILDN', '@999@', 'Voicemail extension number'),
    ('PARKDN', '@888@', 'Park extension number'),
    ('SIPDOMAIN', '@SIPDOMAIN@', 'Sip Domain name'),
    ('LANGUAGE', '@LANGUAGE@', 'Language of the phone system')
) AS v (name, value, description) WHERE NOT EXISTS (SELECT 1 FROM parameter p WHERE p.name = v.name);
