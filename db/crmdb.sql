-- Schema of crmdb: tables in lower case, columns as the code names them.

CREATE TABLE mobile_recv_sms (
  sms_id INT AUTO_INCREMENT PRIMARY KEY,
  org_telephone VARCHAR(32),
  recv_date DATETIME
) DEFAULT CHARSET=utf8mb4;
