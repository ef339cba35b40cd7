-- Schema of crmdb: tables in lower case, columns as the code names them.

CREATE TABLE mobile_recv_sms (
  sms_id INT AUTO_INCREMENT PRIMARY KEY,
  org_telephone VARCHAR(32),
  recv_date DATETIME
) DEFAULT CHARSET=utf8mb4;

-- Customers (CustomerDB). Dates are NULL when unknown; sex and has_join -1 mean unknown.
CREATE TABLE customer (
  customer_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_name VARCHAR(100) NOT NULL DEFAULT '',
  sex INT NOT NULL DEFAULT -1,
  telephone VARCHAR(64) NOT NULL DEFAULT '',
  second_tele VARCHAR(64) NOT NULL DEFAULT '',
  third_tele VARCHAR(64) NOT NULL DEFAULT '',
  fax VARCHAR(64) NOT NULL DEFAULT '',
  province_id INT NOT NULL DEFAULT 0,
  city_id INT NOT NULL DEFAULT 0,
  area_id INT NOT NULL DEFAULT 0,
  addr VARCHAR(255) NOT NULL DEFAULT '',
  content TEXT,
  email VARCHAR(100) NOT NULL DEFAULT '',
  qq VARCHAR(32) NOT NULL DEFAULT '',
  weixin VARCHAR(64) NOT NULL DEFAULT '',
  alias VARCHAR(64) NOT NULL DEFAULT '',
  id_card VARCHAR(32) NOT NULL DEFAULT '',
  bank_name VARCHAR(100) NOT NULL DEFAULT '',
  bank_account VARCHAR(64) NOT NULL DEFAULT '',
  real_account VARCHAR(64) NOT NULL DEFAULT '',
  source_id INT NOT NULL DEFAULT 0,
  child_source_id INT NOT NULL DEFAULT 0,
  property_id INT NOT NULL DEFAULT 0,
  ad_tel_id INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  current_user_id INT NOT NULL DEFAULT 0,
  first_user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  check_user_id INT NOT NULL DEFAULT 0,
  check_time DATETIME NULL,
  vip_id INT NOT NULL DEFAULT 0,
  vip_money DOUBLE NOT NULL DEFAULT 0,
  vip_start_date DATETIME NULL,
  vip_over_date DATETIME NULL,
  vip_exten_date DATETIME NULL,
  join_version_id INT NOT NULL DEFAULT 0,
  join_version_time DATETIME NULL,
  has_join INT NOT NULL DEFAULT -1,
  platform_id INT NOT NULL DEFAULT 0,
  is_weixin INT NOT NULL DEFAULT 0,
  is_weixin_agree INT NOT NULL DEFAULT 0,
  agree_weixin_time DATETIME NULL,
  is_apply_direct_broadcast INT NOT NULL DEFAULT 0,
  apply_direct_broadcast_date DATETIME NULL,
  rcontact_type INT NOT NULL DEFAULT 0,
  owner_uin VARCHAR(64) NOT NULL DEFAULT '',
  nick_name VARCHAR(100) NOT NULL DEFAULT '',
  remark_name VARCHAR(100) NOT NULL DEFAULT '',
  signature VARCHAR(255) NOT NULL DEFAULT '',
  age INT NOT NULL DEFAULT 0,
  stock_age INT NOT NULL DEFAULT 0,
  is_loss VARCHAR(32) NOT NULL DEFAULT '',
  positions VARCHAR(255) NOT NULL DEFAULT '',
  own_stock VARCHAR(255) NOT NULL DEFAULT '',
  total_deal_money DOUBLE NOT NULL DEFAULT 0,
  contact_count INT NOT NULL DEFAULT 0,
  deal_times INT NOT NULL DEFAULT 0,
  call_out_times INT NOT NULL DEFAULT 0,
  is_group INT NOT NULL DEFAULT 0,
  uc VARCHAR(64) NOT NULL DEFAULT '',
  simulation_account VARCHAR(64) NOT NULL DEFAULT '',
  finance_remain_money VARCHAR(32) NOT NULL DEFAULT '',
  finance_open_date DATETIME NULL,
  finance_close_date DATETIME NULL,
  reg_date DATETIME NULL,
  alloc_date DATETIME NULL,
  first_contact_date DATETIME NULL,
  last_contact_date DATETIME NULL,
  last_contact_text VARCHAR(255) NOT NULL DEFAULT '',
  next_contact_date DATETIME NULL,
  first_deal_date DATETIME NULL,
  last_deal_date DATETIME NULL,
  last_modify_property_date DATETIME NULL,
  KEY idx_customer_telephone (telephone),
  KEY idx_customer_second_tele (second_tele),
  KEY idx_customer_third_tele (third_tele),
  KEY idx_customer_current_user (current_user_id)
) DEFAULT CHARSET=utf8mb4;

-- Cities (CityInfoDB): area_code finds the caller's city, yahooweathercode is the code dialled
-- before a landline of another city. Province ids: 1 北京, 9 上海, 19 广东.
CREATE TABLE city_info (
  city_id INT AUTO_INCREMENT PRIMARY KEY,
  province_id INT NOT NULL DEFAULT 0,
  city_name VARCHAR(64) NOT NULL DEFAULT '',
  area_code VARCHAR(8) NOT NULL DEFAULT '',
  yahooweathercode VARCHAR(16) NOT NULL DEFAULT '',
  KEY idx_city_info_area_code (area_code)
) DEFAULT CHARSET=utf8mb4;

INSERT INTO city_info (city_id, province_id, city_name, area_code, yahooweathercode) VALUES
  (477, 1, '北京', '010', '010'),
  (479, 9, '上海', '021', '021'),
  (500, 19, '广州', '020', '020'),
  (501, 19, '深圳', '0755', '0755');

-- Mobile number blocks (MobileAreaDB): mobile is the first 7 digits.
CREATE TABLE mobile_area (
  mobile_id INT AUTO_INCREMENT PRIMARY KEY,
  mobile VARCHAR(8) NOT NULL DEFAULT '',
  province_id INT NOT NULL DEFAULT 0,
  city_id INT NOT NULL DEFAULT 0,
  content VARCHAR(64) NOT NULL DEFAULT '',
  UNIQUE KEY idx_mobile_area_mobile (mobile)
) DEFAULT CHARSET=utf8mb4;

INSERT INTO mobile_area (mobile, province_id, city_id, content) VALUES
  ('1380013', 1, 477, '北京 移动'),
  ('1391234', 9, 479, '上海 移动'),
  ('1360000', 19, 500, '广东广州 移动');

-- Internal messages (SmsDB); bill_sn is the serial sent in the SMS_EVENT.
CREATE TABLE sms (
  sms_id INT AUTO_INCREMENT PRIMARY KEY,
  from_user_id INT NOT NULL DEFAULT 0,
  to_user_id INT NOT NULL DEFAULT 0,
  content TEXT,
  pdate DATETIME NULL,
  bill_sn VARCHAR(32) NOT NULL DEFAULT '',
  org_file_name VARCHAR(255) NOT NULL DEFAULT '',
  attach VARCHAR(255) NOT NULL DEFAULT '',
  order_id INT NOT NULL DEFAULT 0,
  is_read INT NOT NULL DEFAULT 0,
  KEY idx_sms_bill_sn (bill_sn),
  KEY idx_sms_to_user (to_user_id)
) DEFAULT CHARSET=utf8mb4;

-- Customer fields offered when importing (SiteAnalyseTypeFieldDB); no_import skips a column.
CREATE TABLE site_analyse_type_field (
  field_id INT AUTO_INCREMENT PRIMARY KEY,
  field_ename VARCHAR(64) NOT NULL DEFAULT '',
  field_name VARCHAR(64) NOT NULL DEFAULT '',
  sort_index INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

INSERT INTO site_analyse_type_field (field_ename, field_name, sort_index) VALUES
  ('customer_name', '姓名', 1),
  ('telephone', '电话', 2),
  ('sex', '性别', 3),
  ('addr', '地址', 4),
  ('email', '邮箱', 5),
  ('qq', 'QQ', 6),
  ('weixin', '微信', 7),
  ('content', '备注', 8),
  ('reg_date', '登记时间', 9),
  ('user_name', '工号', 10),
  ('real_name', '员工姓名', 11),
  ('customer_property', '客户分类', 12),
  ('customer_status', '客户状态', 13),
  ('source_id', '客户来源', 14),
  ('child_source_id', '子来源', 15),
  ('child_property_id', '子分类', 16),
  ('platform_id', '交易平台', 17),
  ('real_account', '实盘账号', 18),
  ('department', '开户银行', 19),
  ('id_card', '身份证', 20),
  ('total_deal_money', '成交金额', 21),
  ('vip_start_date', 'VIP开始时间', 22),
  ('vip_over_date', 'VIP结束时间', 23),
  ('join_version_id', '加入版本', 24),
  ('current_user_id', '归属人', 25),
  ('first_user_id', '创建人', 26),
  ('no_import', '不导入', 99);

-- ---------------------------------------------------------------------------------------------
-- Users, groups, roles and privileges (UserInfoDB, UserGroupDB, UserRoleDB, *PrivilegeDB).
-- password is the hex MD5 of the password (compared without regard to case); status 1 = 正常,
-- 0 = 暂停; type_id 100 = manager (every privilege).
CREATE TABLE user_info (
  user_id INT AUTO_INCREMENT PRIMARY KEY,
  user_name VARCHAR(64) NOT NULL DEFAULT '',
  real_name VARCHAR(64) NOT NULL DEFAULT '',
  password VARCHAR(64) NOT NULL DEFAULT '',
  question VARCHAR(128) NOT NULL DEFAULT '',
  answer VARCHAR(128) NOT NULL DEFAULT '',
  email VARCHAR(100) NOT NULL DEFAULT '',
  ip VARCHAR(64) NOT NULL DEFAULT '',
  qq VARCHAR(32) NOT NULL DEFAULT '',
  telephone VARCHAR(64) NOT NULL DEFAULT '',
  role_id INT NOT NULL DEFAULT 0,
  type_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 1,
  level INT NOT NULL DEFAULT 0,
  reg_date DATETIME NULL,
  group_public_customer_kind VARCHAR(255) NOT NULL DEFAULT '',
  customer_source_limit VARCHAR(255) NOT NULL DEFAULT '',
  customer_child_source_limit VARCHAR(255) NOT NULL DEFAULT '',
  customer_status_limit VARCHAR(255) NOT NULL DEFAULT '',
  order_status_limit VARCHAR(255) NOT NULL DEFAULT '',
  group_id_limit VARCHAR(255) NOT NULL DEFAULT '',
  last_login_date DATETIME NULL,
  last_login_ip VARCHAR(64) NOT NULL DEFAULT '',
  last_login_server_id INT NOT NULL DEFAULT 0,
  online INT NOT NULL DEFAULT 0,
  relation_user_id INT NOT NULL DEFAULT 0,
  use_private_weixin INT NOT NULL DEFAULT 0,
  alter_user_id INT NOT NULL DEFAULT 0,
  public_weixin_user VARCHAR(64) NOT NULL DEFAULT '',
  public_weixin_password VARCHAR(64) NOT NULL DEFAULT '',
  UNIQUE KEY idx_user_info_user_name (user_name),
  KEY idx_user_info_group (group_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_group (
  group_id INT AUTO_INCREMENT PRIMARY KEY,
  parent_id INT NOT NULL DEFAULT 0,
  group_name VARCHAR(64) NOT NULL DEFAULT '',
  is_stop INT NOT NULL DEFAULT 0,
  is_function INT NOT NULL DEFAULT 0,
  only_first_deal INT NOT NULL DEFAULT 0,
  is_stat_score INT NOT NULL DEFAULT 0,
  order_kind_id INT NOT NULL DEFAULT 0,
  record_type_id INT NOT NULL DEFAULT 0,
  default_product_kind INT NOT NULL DEFAULT 0,
  document_kind_id_limit INT NOT NULL DEFAULT 0,
  new_order_alter_to_user_id INT NOT NULL DEFAULT 0,
  order_apply_alter_to_user_id INT NOT NULL DEFAULT 0,
  order_receive_alter_to_user_id INT NOT NULL DEFAULT 0,
  transfer_money_alter_to_user_id INT NOT NULL DEFAULT 0,
  return_to_user_id INT NOT NULL DEFAULT 0,
  auto_alloc_to_user_id INT NOT NULL DEFAULT 0,
  public_user_id INT NOT NULL DEFAULT 0,
  customer_status_change_to_user_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_role (
  role_id INT AUTO_INCREMENT PRIMARY KEY,
  role_name VARCHAR(64) NOT NULL DEFAULT '',
  rule_name VARCHAR(64) NOT NULL DEFAULT '',
  commission_calc_rule VARCHAR(255) NOT NULL DEFAULT '',
  sort_index INT NOT NULL DEFAULT 0,
  is_manager INT NOT NULL DEFAULT 0,
  is_check_only INT NOT NULL DEFAULT 0,
  is_to_no_alloc_when_create INT NOT NULL DEFAULT 0,
  is_to_no_alloc_describe VARCHAR(255) NOT NULL DEFAULT '',
  customer_simple_method INT NOT NULL DEFAULT 0,
  property_customer_limit VARCHAR(255) NOT NULL DEFAULT '',
  total_customer_limit INT NOT NULL DEFAULT 0,
  get_customer_from_share_limit INT NOT NULL DEFAULT 0,
  must_write_talkback_when_close_customer INT NOT NULL DEFAULT 0,
  is_merge_when_customer_repeat INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- Privilege grants: resource_id is the privilege (function) number that hasPrivi checks.
CREATE TABLE role_privilege (
  id INT AUTO_INCREMENT PRIMARY KEY,
  role_id INT NOT NULL DEFAULT 0,
  resource_id INT NOT NULL DEFAULT 0,
  KEY idx_role_privilege_role (role_id),
  KEY idx_role_privilege_resource (resource_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE group_privilege (
  id INT AUTO_INCREMENT PRIMARY KEY,
  group_id INT NOT NULL DEFAULT 0,
  resource_id INT NOT NULL DEFAULT 0,
  KEY idx_group_privilege_group (group_id),
  KEY idx_group_privilege_resource (resource_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_privilege (
  id INT AUTO_INCREMENT PRIMARY KEY,
  user_id INT NOT NULL DEFAULT 0,
  resource_id INT NOT NULL DEFAULT 0,
  KEY idx_user_privilege_user (user_id),
  KEY idx_user_privilege_resource (resource_id)
) DEFAULT CHARSET=utf8mb4;

-- Audit log (UserLogDB.add, LogUtils).
CREATE TABLE user_log (
  log_id INT AUTO_INCREMENT PRIMARY KEY,
  operators VARCHAR(64) NOT NULL DEFAULT '',
  `describe` VARCHAR(255) NOT NULL DEFAULT '',
  username VARCHAR(64) NOT NULL DEFAULT '',
  ip VARCHAR(64) NOT NULL DEFAULT '',
  log_date DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- Settings (SystemSettingDB.loadConfig): name is a Config field name; absent names keep the
-- default in Config.cs. Booleans are 1/0 (or true/false).
CREATE TABLE system_setting (
  name VARCHAR(64) NOT NULL PRIMARY KEY,
  value VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Reference data that CommonDataCache loads after login.
-- background_color is "R,G,B".
CREATE TABLE customer_property (
  property_id INT AUTO_INCREMENT PRIMARY KEY,
  property_name VARCHAR(64) NOT NULL DEFAULT '',
  customer_limit INT NOT NULL DEFAULT 0,
  up_property_id INT NOT NULL DEFAULT 0,
  over_days_to_trash INT NOT NULL DEFAULT 0,
  allow_throw_to_trash INT NOT NULL DEFAULT 1,
  allow_throw_to_share INT NOT NULL DEFAULT 1,
  need_can_modify_customer INT NOT NULL DEFAULT 0,
  show_tel_encrypt INT NOT NULL DEFAULT 0,
  background_color VARCHAR(16) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE customer_child_property (
  child_id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(64) NOT NULL DEFAULT '',
  main_property_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE customer_status_define (
  status_id INT AUTO_INCREMENT PRIMARY KEY,
  status_name VARCHAR(64) NOT NULL DEFAULT '',
  sms_template VARCHAR(255) NOT NULL DEFAULT '',
  sms_to_user_id INT NOT NULL DEFAULT 0,
  disable_modify INT NOT NULL DEFAULT 0,
  background_color VARCHAR(16) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE customer_source (
  source_id INT AUTO_INCREMENT PRIMARY KEY,
  source VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE customer_child_source (
  child_id INT AUTO_INCREMENT PRIMARY KEY,
  source_id INT NOT NULL DEFAULT 0,
  source_name VARCHAR(64) NOT NULL DEFAULT '',
  ad_code VARCHAR(64) NOT NULL DEFAULT '',
  ad_money VARCHAR(32) NOT NULL DEFAULT '',
  notes VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE record_type (
  type_id INT AUTO_INCREMENT PRIMARY KEY,
  type_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE order_transport (
  trans_id INT AUTO_INCREMENT PRIMARY KEY,
  notes VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sms_filter_word (
  word_id INT AUTO_INCREMENT PRIMARY KEY,
  word VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE finance_platform (
  platform_id INT AUTO_INCREMENT PRIMARY KEY,
  platform_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_level (
  level_id INT AUTO_INCREMENT PRIMARY KEY,
  level_name VARCHAR(64) NOT NULL DEFAULT '',
  alloc_scale INT NOT NULL DEFAULT 0,
  disable_alloc_customer INT NOT NULL DEFAULT 0,
  how_many_days_promote INT NOT NULL DEFAULT 0,
  promote_to_level INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- is_effective 1 = listed (JoinVersionDB.searchEffective).
CREATE TABLE join_version (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(64) NOT NULL DEFAULT '',
  note VARCHAR(255) NOT NULL DEFAULT '',
  is_effective INT NOT NULL DEFAULT 1
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE stock (
  id INT AUTO_INCREMENT PRIMARY KEY,
  stock_id VARCHAR(32) NOT NULL DEFAULT '',
  stock_name VARCHAR(64) NOT NULL DEFAULT '',
  create_time DATETIME NULL,
  enabled INT NOT NULL DEFAULT 1,
  note VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE customer_vip (
  id INT AUTO_INCREMENT PRIMARY KEY,
  vip_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Staff WeChat account states (0 养号, 1 运营): ids are given, not generated.
CREATE TABLE user_weixin_status (
  id INT NOT NULL PRIMARY KEY,
  name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Stop words: back_word is a regular expression, white_word_list a comma list.
CREATE TABLE stop_word (
  word_id INT AUTO_INCREMENT PRIMARY KEY,
  title VARCHAR(64) NOT NULL DEFAULT '',
  back_word VARCHAR(255) NOT NULL DEFAULT '',
  white_word_list VARCHAR(255) NOT NULL DEFAULT '',
  split_group INT NOT NULL DEFAULT 0,
  filt_process_method INT NOT NULL DEFAULT 0,
  alert_text VARCHAR(255) NOT NULL DEFAULT '',
  sort_index INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- Staff phones (UserMobileDB) and staff WeChat accounts (UserWeixinDB).
CREATE TABLE user_mobile (
  mobile_id INT AUTO_INCREMENT PRIMARY KEY,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  mobile VARCHAR(32) NOT NULL DEFAULT '',
  imie VARCHAR(64) NOT NULL DEFAULT '',
  device_id VARCHAR(64) NOT NULL DEFAULT '',
  local_ip_addr VARCHAR(64) NOT NULL DEFAULT '',
  brand VARCHAR(64) NOT NULL DEFAULT '',
  model VARCHAR(64) NOT NULL DEFAULT '',
  android_version VARCHAR(32) NOT NULL DEFAULT '',
  label VARCHAR(64) NOT NULL DEFAULT '',
  buy_cost VARCHAR(32) NOT NULL DEFAULT '',
  buy_date DATETIME NULL,
  receive_date DATETIME NULL,
  notes VARCHAR(255) NOT NULL DEFAULT '',
  KEY idx_user_mobile_user (user_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_weixin (
  weixin_id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  nick_name VARCHAR(100) NOT NULL DEFAULT '',
  weixin_number VARCHAR(64) NOT NULL DEFAULT '',
  login_user VARCHAR(64) NOT NULL DEFAULT '',
  password VARCHAR(64) NOT NULL DEFAULT '',
  payment_password VARCHAR(64) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  is_online INT NOT NULL DEFAULT 0,
  last_login_date DATETIME NULL,
  bridge_number VARCHAR(32) NOT NULL DEFAULT '',
  own_number VARCHAR(32) NOT NULL DEFAULT '',
  mobile_serial VARCHAR(64) NOT NULL DEFAULT '',
  mobile_model VARCHAR(64) NOT NULL DEFAULT '',
  weixin_feature VARCHAR(255) NOT NULL DEFAULT '',
  bank_card_info VARCHAR(255) NOT NULL DEFAULT '',
  apply_channel INT NOT NULL DEFAULT 0,
  apply_date DATETIME NULL,
  apply_user VARCHAR(64) NOT NULL DEFAULT '',
  customer_property_id INT NOT NULL DEFAULT 0,
  customer_child_property_id INT NOT NULL DEFAULT 0,
  notes VARCHAR(255) NOT NULL DEFAULT '',
  KEY idx_user_weixin_uin (uin),
  KEY idx_user_weixin_user (user_id)
) DEFAULT CHARSET=utf8mb4;

-- Provinces (ProvinceInfoDB, CityCache); ids match city_info.province_id.
CREATE TABLE province_info (
  province_id INT AUTO_INCREMENT PRIMARY KEY,
  province_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO province_info (province_id, province_name) VALUES
  (1, '北京'), (2, '天津'), (3, '河北'), (4, '山西'), (5, '内蒙古'), (6, '辽宁'), (7, '吉林'),
  (8, '黑龙江'), (9, '上海'), (10, '江苏'), (11, '浙江'), (12, '安徽'), (13, '福建'),
  (14, '江西'), (15, '山东'), (16, '河南'), (17, '湖北'), (18, '湖南'), (19, '广东'),
  (20, '广西'), (21, '海南'), (22, '重庆'), (23, '四川'), (24, '贵州'), (25, '云南'),
  (26, '西藏'), (27, '陕西'), (28, '甘肃'), (29, '青海'), (30, '宁夏'), (31, '新疆'),
  (32, '香港'), (33, '澳门'), (34, '台湾');

-- Start-up rows: the manager (admin/admin, type_id 100) and a salesman (sales/sales) in group 1.
INSERT INTO user_group (group_id, parent_id, group_name) VALUES
  (1, 0, '总部'),
  (2, 1, '销售一部');

INSERT INTO user_role (role_id, role_name, sort_index, is_manager) VALUES
  (1, '管理员', 1, 1),
  (2, '业务员', 2, 0);

INSERT INTO user_info (user_id, user_name, real_name, password, role_id, type_id, group_id, status, reg_date) VALUES
  (1, 'admin', '管理员', '21232f297a57a5a743894a0e4a801fc3', 1, 100, 1, 1, NOW()),
  (2, 'sales', '业务员', '9ed083b1436e5f40ef984b28255eef18', 2, 0, 1, 1, NOW());

-- The salesman's grants: 118 公告, 233, 124 (the three of the lite edition), 56 站内信息, and the
-- salesman's own screens: 92 我的客户, 113 我的回访记录, 271 我收到的短信, 513 共享给我的客户,
-- 2354 我的工作手机, 2368 我的微信聊天记录 (77, the all-customer list, is a manager's).
INSERT INTO role_privilege (role_id, resource_id) VALUES
  (2, 118), (2, 233), (2, 124), (2, 56), (2, 92), (2, 113), (2, 271), (2, 513), (2, 2354), (2, 2368);
INSERT INTO group_privilege (group_id, resource_id) VALUES
  (1, 60);
INSERT INTO user_privilege (user_id, resource_id) VALUES
  (2, 53);

INSERT INTO customer_property (property_id, property_name, background_color) VALUES
  (1, '意向客户', '255,0,0'),
  (2, '普通客户', '0,0,255'),
  (3, '成交客户', '0,128,0'),
  (4, '无效客户', '128,128,128');

INSERT INTO customer_child_property (child_id, name, main_property_id) VALUES
  (1, '高意向', 1),
  (2, '低意向', 1);

INSERT INTO customer_status_define (status_id, status_name, background_color) VALUES
  (1, '未联系', '0,0,0'),
  (2, '跟进中', '0,0,255'),
  (3, '已成交', '0,128,0'),
  (4, '已放弃', '128,128,128');

INSERT INTO customer_source (source_id, source) VALUES
  (1, '电话咨询'),
  (2, '网络推广'),
  (3, '朋友介绍'),
  (4, '微信');

INSERT INTO customer_child_source (child_id, source_id, source_name) VALUES
  (1, 2, '搜索引擎'),
  (2, 2, '网站留言');

INSERT INTO record_type (type_id, type_name) VALUES
  (1, '电话'),
  (2, '微信'),
  (3, '面谈');

INSERT INTO order_transport (trans_id, notes) VALUES
  (1, '快递'),
  (2, '自取');

INSERT INTO finance_platform (platform_id, platform_name) VALUES
  (1, '平台一'),
  (2, '平台二');

INSERT INTO user_level (level_id, level_name, alloc_scale) VALUES
  (1, '初级', 30),
  (2, '中级', 30),
  (3, '高级', 40);

INSERT INTO join_version (id, name, is_effective) VALUES
  (1, '标准版', 1),
  (2, '旧版', 0);

INSERT INTO customer_vip (id, vip_name) VALUES
  (1, '普通会员'),
  (2, '高级会员');

INSERT INTO user_weixin_status (id, name) VALUES
  (0, '养号'),
  (1, '运营');

INSERT INTO system_setting (name, value) VALUES
  ('CUSTOMER_NUMBER_PER_PAGE', '50'),
  ('CLIENT_VERSION_SLOW', '0');

-- One customer of the salesman, so an incoming call from 13800138000 shows an existing customer.
INSERT INTO customer (customer_id, customer_name, sex, telephone, province_id, city_id, property_id, status, source_id,
  current_user_id, first_user_id, group_id, reg_date, alloc_date) VALUES
  (1, '张先生', 0, '13800138000', 1, 477, 1, 1, 1, 2, 2, 1, NOW(), NOW());

-- Attachments of internal messages (SmsAttachDB).
CREATE TABLE sms_attach (
  attach_id INT AUTO_INCREMENT PRIMARY KEY,
  sms_id INT NOT NULL DEFAULT 0,
  org_file_name VARCHAR(255) NOT NULL DEFAULT '',
  attach VARCHAR(255) NOT NULL DEFAULT '',
  KEY idx_sms_attach_sms (sms_id)
) DEFAULT CHARSET=utf8mb4;

-- Modification history of a customer (CustomerModifyHistoryDB): who changed what, when.
CREATE TABLE customer_modify_history (
  history_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  pdate DATETIME NULL,
  notes VARCHAR(1000) NOT NULL DEFAULT '',
  KEY idx_customer_modify_history_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- Products a customer bought / contracts (StockTradeDB); status 0 未审核, 1 已审核.
CREATE TABLE stock_trade (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  product_name VARCHAR(100) NOT NULL DEFAULT '',
  contracted_time DATETIME NULL,
  money DOUBLE NOT NULL DEFAULT 0,
  expire_time DATETIME NULL,
  create_time DATETIME NULL,
  status INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  KEY idx_stock_trade_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- 话术 (TelephoneKnowledgeDB / TelephoneKnowledgeKindDB), 推荐录音 (CallTelephoneRecommendDB), 客户提醒 (AlertDB)
CREATE TABLE IF NOT EXISTS telephone_knowledge_kind (
  kind_id INT AUTO_INCREMENT PRIMARY KEY,
  parent_id INT NOT NULL DEFAULT 0,
  kind_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS telephone_knowledge (
  know_id INT AUTO_INCREMENT PRIMARY KEY,
  title VARCHAR(255) NOT NULL DEFAULT '',
  answer TEXT,
  pdate DATETIME NULL,
  kind_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS call_telephone_recommend (
  recommend_id INT AUTO_INCREMENT PRIMARY KEY,
  recommend_user_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  customer_id INT NOT NULL DEFAULT 0,
  tel_id INT NOT NULL DEFAULT 0,
  kind_id INT NOT NULL DEFAULT 0,
  call_date DATETIME NULL,
  notes VARCHAR(255) NOT NULL DEFAULT '',
  pdate DATETIME NULL,
  KEY idx_call_telephone_recommend_tel (tel_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS alert (
  alert_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  kind INT NOT NULL DEFAULT 0,
  alert_date DATETIME NULL,
  content VARCHAR(255) NOT NULL DEFAULT '',
  is_alert INT NOT NULL DEFAULT 0,
  pdate DATETIME NULL,
  KEY idx_alert_user (user_id)
) DEFAULT CHARSET=utf8mb4;

-- the customer card (CustomerDetailForm2) and its tabs.
-- Customers thrown into the shared pool / the invalid pool move whole into these copies of customer
-- (CustomerDB.toShare/toTrash; set_is_share/set_is_trash make a CustomerDB read and write them).
CREATE TABLE IF NOT EXISTS customer_share_pool LIKE customer;
CREATE TABLE IF NOT EXISTS customer_trash_pool LIKE customer;

-- Full notes of a customer when longer than the 80 characters kept in customer.content.
CREATE TABLE IF NOT EXISTS customer_content_detail (
  customer_id INT NOT NULL PRIMARY KEY,
  content MEDIUMTEXT
) DEFAULT CHARSET=utf8mb4;

-- Call records written by the phone exchange (CallTelphoneDB); direction 0 in, 1 out; talk_time in
-- seconds (0 = not answered); wav_file is the recording under the server's record folder.
CREATE TABLE IF NOT EXISTS call_telphone (
  tel_id INT AUTO_INCREMENT PRIMARY KEY,
  server_id INT NOT NULL DEFAULT 0,
  from_telephone VARCHAR(64) NOT NULL DEFAULT '',
  to_telephone VARCHAR(64) NOT NULL DEFAULT '',
  direction INT NOT NULL DEFAULT 0,
  call_date DATETIME NULL,
  end_date DATETIME NULL,
  talk_time INT NOT NULL DEFAULT 0,
  wait_seconds INT NOT NULL DEFAULT 0,
  fee_minutes INT NOT NULL DEFAULT 0,
  trunk_cannel_id INT NOT NULL DEFAULT 0,
  user_cannel_id INT NOT NULL DEFAULT 0,
  wav_file VARCHAR(255) NOT NULL DEFAULT '',
  store_dir VARCHAR(255) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  customer_id INT NOT NULL DEFAULT 0,
  record_type_id INT NOT NULL DEFAULT 0,
  status_id INT NOT NULL DEFAULT 0,
  has_stop_word INT NOT NULL DEFAULT 0,
  has_stop_word_describe VARCHAR(255) NOT NULL DEFAULT '',
  wav_to_text TEXT,
  KEY idx_call_telphone_customer (customer_id),
  KEY idx_call_telphone_date (call_date)
) DEFAULT CHARSET=utf8mb4;

-- Follow-up (talkback) records (CustomerTalkbackDB).
CREATE TABLE IF NOT EXISTS customer_talkback (
  talk_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  talk_content TEXT,
  talkback_date DATETIME NULL,
  contact_number VARCHAR(64) NOT NULL DEFAULT '',
  KEY idx_customer_talkback_customer (customer_id),
  KEY idx_customer_talkback_date (talkback_date)
) DEFAULT CHARSET=utf8mb4;

-- Service records of a customer (CustomerServiceDB); is_process 0 open, 1 done.
CREATE TABLE IF NOT EXISTS customer_service (
  service_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  title VARCHAR(255) NOT NULL DEFAULT '',
  line_date DATETIME NULL,
  content TEXT,
  pdate DATETIME NULL,
  is_process INT NOT NULL DEFAULT 0,
  process_result VARCHAR(1000) NOT NULL DEFAULT '',
  process_date DATETIME NULL,
  KEY idx_customer_service_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- Mobile SMS sent to customers (MobileSendSmsDB); send_status 0 ok, 1 failed, 2 not sent yet.
CREATE TABLE IF NOT EXISTS mobile_send_sms (
  sms_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  content TEXT,
  telephone VARCHAR(64) NOT NULL DEFAULT '',
  org_telephone VARCHAR(64) NOT NULL DEFAULT '',
  send_status INT NOT NULL DEFAULT 2,
  pdate DATETIME NULL,
  bill_sn VARCHAR(32) NOT NULL DEFAULT '',
  is_auth INT NOT NULL DEFAULT 0,
  has_back_word INT NOT NULL DEFAULT 0,
  has_back_describe VARCHAR(255) NOT NULL DEFAULT '',
  KEY idx_mobile_send_sms_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- Mobile SMS received from customers (MobileRecvSmsDB): the columns the card reads.
ALTER TABLE mobile_recv_sms
  ADD COLUMN IF NOT EXISTS telephone VARCHAR(32) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS content TEXT,
  ADD COLUMN IF NOT EXISTS customer_id INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS user_id INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS group_id INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS is_process INT NOT NULL DEFAULT 0;

-- Stocks a customer holds or was recommended (CustomerOwnStockDB); stock_id is stock.id;
-- status 0 held, 1 closed; is_recommend 0 customer, 1 teacher, 2 service staff.
CREATE TABLE IF NOT EXISTS customer_own_stock (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  stock_id INT NOT NULL DEFAULT 0,
  stock_code VARCHAR(32) NOT NULL DEFAULT '',
  cost_monet DOUBLE NOT NULL DEFAULT 0,
  stock_count INT NOT NULL DEFAULT 0,
  status INT NOT NULL DEFAULT 0,
  is_recommend INT NOT NULL DEFAULT 0,
  loss_money_after_sell DOUBLE NOT NULL DEFAULT 0,
  buy_date DATETIME NULL,
  sell_date DATETIME NULL,
  user_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  notes VARCHAR(255) NOT NULL DEFAULT '',
  KEY idx_customer_own_stock_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- Customers put into a staff phone's address book to be added as WeChat friends (RcontactDB).
CREATE TABLE IF NOT EXISTS rcontact (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  type INT NOT NULL DEFAULT 0,
  telephone VARCHAR(64) NOT NULL DEFAULT '',
  owner_weixin_number VARCHAR(64) NOT NULL DEFAULT '',
  create_time DATETIME NULL,
  KEY idx_rcontact_telephone (telephone),
  KEY idx_rcontact_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

-- Staff phones linked to the phone helper (UsbDeviceDB): the helper listens on device_ip:9999;
-- nvc_link_status 1 = online. user_mobile.device_id points here.
CREATE TABLE IF NOT EXISTS usb_device (
  device_id VARCHAR(64) NOT NULL PRIMARY KEY,
  device_ip VARCHAR(64) NOT NULL DEFAULT '',
  nvc_link_status INT NOT NULL DEFAULT 0,
  mobile VARCHAR(32) NOT NULL DEFAULT '',
  update_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- Customers claimed from the shared pool (CustomerGetHistoryDB), for the daily claim limit.
CREATE TABLE IF NOT EXISTS customer_get_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  get_date DATETIME NULL,
  KEY idx_customer_get_history_user (user_id, get_date)
) DEFAULT CHARSET=utf8mb4;

-- Districts of a city (CityAreaDB).
CREATE TABLE IF NOT EXISTS city_area (
  area_id INT AUTO_INCREMENT PRIMARY KEY,
  city_id INT NOT NULL DEFAULT 0,
  area_name VARCHAR(64) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO city_area (area_id, city_id, area_name) VALUES
  (1, 477, '朝阳区'),
  (2, 477, '海淀区'),
  (3, 479, '浦东新区'),
  (4, 500, '天河区');

-- Friends of the staff WeChat accounts (WeixinRcontactDB): owner_uin is the staff account, customer_id the
-- customer the friend is.
CREATE TABLE IF NOT EXISTS weixin_rcontact (
  id INT AUTO_INCREMENT PRIMARY KEY,
  owner_uin VARCHAR(64) NOT NULL DEFAULT '',
  uin VARCHAR(64) NOT NULL DEFAULT '',
  user_name VARCHAR(128) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  content VARCHAR(128) NOT NULL DEFAULT '',
  alias VARCHAR(64) NOT NULL DEFAULT '',
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_weixin_rcontact_customer (customer_id),
  KEY idx_weixin_rcontact_owner (owner_uin)
) DEFAULT CHARSET=utf8mb4;

-- WeChat messages (WeixinMessageSolrDAO reads them; columns as WeixinMessageInfo): rcontact_id is the
-- friend in weixin_rcontact, uin the staff account; directs 0 staff sent, 1 customer sent.
CREATE TABLE IF NOT EXISTS weixin_message (
  id INT AUTO_INCREMENT PRIMARY KEY,
  msg_id VARCHAR(64) NOT NULL DEFAULT '',
  from_username VARCHAR(128) NOT NULL DEFAULT '',
  to_username VARCHAR(128) NOT NULL DEFAULT '',
  msg_type INT NOT NULL DEFAULT 1,
  app_msg_type INT NOT NULL DEFAULT 0,
  content TEXT,
  status INT NOT NULL DEFAULT 0,
  img_status INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  create_time_stamp VARCHAR(32) NOT NULL DEFAULT '',
  voice_length INT NOT NULL DEFAULT 0,
  play_length INT NOT NULL DEFAULT 0,
  file_name VARCHAR(255) NOT NULL DEFAULT '',
  file_size INT NOT NULL DEFAULT 0,
  media_id VARCHAR(255) NOT NULL DEFAULT '',
  url VARCHAR(1000) NOT NULL DEFAULT '',
  status_notify_code INT NOT NULL DEFAULT 0,
  status_notify_username VARCHAR(128) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  rcontact_id INT NOT NULL DEFAULT 0,
  from_group_member_show_name VARCHAR(128) NOT NULL DEFAULT '',
  from_group_member_uin VARCHAR(64) NOT NULL DEFAULT '',
  directs INT NOT NULL DEFAULT 0,
  img_height INT NOT NULL DEFAULT 0,
  img_width INT NOT NULL DEFAULT 0,
  is_undo INT NOT NULL DEFAULT 0,
  KEY idx_weixin_message_rcontact (rcontact_id),
  KEY idx_weixin_message_uin (uin),
  KEY idx_weixin_message_msg_id (msg_id)
) DEFAULT CHARSET=utf8mb4;

-- Customers shared with colleagues (CustomerShareDB): user_id shares customer_id with
-- to_user_id from begin_date to end_date with a note; one share action gives its rows one bill_sn.
CREATE TABLE IF NOT EXISTS customer_share (
  share_id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  to_user_id INT NOT NULL DEFAULT 0,
  begin_date DATETIME NULL,
  end_date DATETIME NULL,
  content VARCHAR(255) NOT NULL DEFAULT '',
  bill_sn VARCHAR(32) NOT NULL DEFAULT '',
  pdate DATETIME NULL,
  KEY idx_customer_share_customer (customer_id),
  KEY idx_customer_share_user (user_id),
  KEY idx_customer_share_to_user (to_user_id)
) DEFAULT CHARSET=utf8mb4;

-- Common SMS phrases picked when writing a mobile SMS (CommonSmsDB); there is no
-- screen to maintain them, so a few are given. #REAL_NAME#, #MOBILE# etc. are filled in on insert.
CREATE TABLE IF NOT EXISTS common_sms (
  sms_id INT AUTO_INCREMENT PRIMARY KEY,
  content VARCHAR(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;
INSERT INTO common_sms (sms_id, content) VALUES
  (1, '您好，我是#REAL_NAME#，有任何问题请随时联系我，手机#MOBILE#。'),
  (2, '您好，今天的资料已发到您的邮箱，请查收。');

-- Latest price of a watched stock (StockPrice); there is no quote server here.
ALTER TABLE stock ADD COLUMN IF NOT EXISTS price DOUBLE NOT NULL DEFAULT 0;

-- Helper 6: mobile SIM cards (MobileCardDB.searchSelect); weixin_id > 0 = bound to a WeChat account.
CREATE TABLE IF NOT EXISTS mobile_card (
  card_id INT AUTO_INCREMENT PRIMARY KEY,
  mobile VARCHAR(32) NOT NULL DEFAULT '',
  weixin_id INT NOT NULL DEFAULT 0,
  create_date DATETIME NULL,
  bridge_id_card VARCHAR(32) NOT NULL DEFAULT '',
  bridge_name VARCHAR(64) NOT NULL DEFAULT '',
  company_name VARCHAR(100) NOT NULL DEFAULT '',
  buy_cost VARCHAR(32) NOT NULL DEFAULT '',
  buy_package VARCHAR(100) NOT NULL DEFAULT '',
  mobile_operator VARCHAR(32) NOT NULL DEFAULT '',
  buy_date DATE NULL,
  notes VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- privilege resources (PrivilegeResourceDB; PrivilegeResourceListForm).
-- parent_id: 0 = 菜单, -1 = 当前版本不使用, -2 = 其他; *_need flags describe who needs it.
CREATE TABLE IF NOT EXISTS privilege_resource (
  resource_id INT NOT NULL PRIMARY KEY,
  resource_name VARCHAR(128) NOT NULL DEFAULT '',
  parent_id INT NOT NULL DEFAULT 0,
  all_need INT NOT NULL DEFAULT 0,
  user_need INT NOT NULL DEFAULT 0,
  group_need INT NOT NULL DEFAULT 0,
  master_need INT NOT NULL DEFAULT 0,
  special_need INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;
INSERT IGNORE INTO privilege_resource (resource_id, resource_name, parent_id, all_need, master_need) VALUES
(40, '权限资源管理', 0, 0, 1),
(61, '员工管理', 0, 0, 1),
(79, '设置部门权限', 40, 0, 1),
(80, '设置角色权限', 40, 0, 1),
(81, '设置个人权限', 40, 0, 1);

-- contact type of a WeChat friend (1 微信好友, 2 微信群, 3 公众号, 4 系统用户)
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS rcontact_type INT NOT NULL DEFAULT 0;

-- friend requests received by the staff WeChat accounts (WxAddQuestHistoryDB);
-- uin the staff account, is_agree 0/1, sex 1/2
CREATE TABLE IF NOT EXISTS wx_add_quest_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  user_name VARCHAR(128) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  sex INT NOT NULL DEFAULT 0,
  content VARCHAR(255) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  is_agree INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  agree_time DATETIME NULL,
  KEY idx_wx_add_quest_history_uin (uin)
) DEFAULT CHARSET=utf8mb4;

-- WeChat group-send history (GroupSendHistoryDB; GroupSendDetailForm). One row per
-- group send from the account uin: the text, the contact ids sent to and those that failed.
CREATE TABLE IF NOT EXISTS weixin_group_send_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  msg_type INT NOT NULL DEFAULT 0,
  content TEXT NULL,
  send_ids TEXT NULL,
  failed_ids TEXT NULL,
  send_count INT NOT NULL DEFAULT 0,
  failed_count INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_weixin_group_send_history_uin (uin)
) DEFAULT CHARSET=utf8mb4;

-- names of the staff/privilege admin functions checked by the admin screens.
INSERT IGNORE INTO privilege_resource (resource_id, resource_name, parent_id, master_need) VALUES
(3, '设置部门', 61, 1), (14, '删除员工', 61, 1), (15, '批量删除员工', 61, 1), (16, '修改员工', 61, 1),
(17, '添加员工', 61, 1), (78, '查看员工权限', 61, 1), (586, '设置员工密码', 61, 1),
(39, '添加资源权限', 40, 1), (41, '修改资源权限', 40, 1), (42, '删除资源权限', 40, 1),
(663, '清除所有权限', 40, 1), (664, '权限设置向导', 40, 1),
(2347, '修改员工微信号', -2, 1), (2348, '删除员工微信号', -2, 1), (2349, '重新分配员工微信号', -2, 1),
(2355, '修改员工手机', -2, 1), (2356, '员工手机详情', -2, 1), (2357, '控制员工手机', -2, 1),
(2359, '员工手机重连', -2, 1), (2412, '操作员工手机', -2, 1),
(2379, '添加员工等级', -2, 1), (2380, '修改员工等级', -2, 1), (2381, '删除员工等级', -2, 1);

-- 客户状态变更记录、客户分配记录、每日分配汇总
CREATE TABLE IF NOT EXISTS history_status (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  org_status INT NOT NULL DEFAULT 0,
  new_status INT NOT NULL DEFAULT 0,
  join_version_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  first_user_id INT NOT NULL DEFAULT 0,
  check_user_id INT NOT NULL DEFAULT 0,
  op_time DATETIME NULL,
  KEY idx_history_status_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS customer_alloc_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  customer_id INT NOT NULL DEFAULT 0,
  from_user_id INT NOT NULL DEFAULT 0,
  to_user_id INT NOT NULL DEFAULT 0,
  operator_user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  alloc_date DATETIME NULL,
  KEY idx_customer_alloc_history_customer (customer_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS alloc_customer_everyday (
  id INT AUTO_INCREMENT PRIMARY KEY,
  user_id INT NOT NULL DEFAULT 0,
  alloc_date DATE NULL,
  amount INT NOT NULL DEFAULT 0,
  KEY idx_alloc_customer_everyday_user (user_id)
) DEFAULT CHARSET=utf8mb4;

-- 共享池界面（CustomerTrashListForm，资源185）的动作权限（PriviType）
INSERT IGNORE INTO privilege_resource (resource_id, resource_name, parent_id, master_need) VALUES
(2601, '批量删除共享池客户', 185, 1), (2602, '批量重新分配共享池客户', 185, 1), (2603, '删除共享池客户回访', 185, 1),
(2604, '查看共享池详情', 185, 1), (2605, '删除共享池客户录音记录', 185, 1), (2606, '查看30天内共享池客户电话', 185, 1);

-- greetings (GreetDB; type 0 目录 / 1 文本, parentid -1 = 初始目录, status 1 = 锁定)
CREATE TABLE IF NOT EXISTS greet (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(128) NOT NULL DEFAULT '',
  content TEXT NOT NULL DEFAULT '',
  type INT NOT NULL DEFAULT 0,
  parentid INT NOT NULL DEFAULT -1,
  status INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- copywriting (CopyWriteDB); content is <xml><text>..</text><jpg>BASE64</jpg>..</xml>, status 0 编辑 / 1 完成
CREATE TABLE IF NOT EXISTS copy_write (
  id INT AUTO_INCREMENT PRIMARY KEY,
  title VARCHAR(255) NOT NULL DEFAULT '',
  status INT NOT NULL DEFAULT 0,
  content MEDIUMTEXT NOT NULL DEFAULT '',
  begin_time DATETIME NULL,
  end_time DATETIME NULL,
  create_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- document categories (DocumentKindDB; parent_id 0 = top level) and documents (DocumentDB)
CREATE TABLE IF NOT EXISTS document_kind (
  kind_id INT AUTO_INCREMENT PRIMARY KEY,
  kind_name VARCHAR(64) NOT NULL DEFAULT '',
  parent_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS document (
  doc_id INT AUTO_INCREMENT PRIMARY KEY,
  subject VARCHAR(255) NOT NULL DEFAULT '',
  org_file_name VARCHAR(255) NOT NULL DEFAULT '',
  save_file_name VARCHAR(255) NOT NULL DEFAULT '',
  file_describe TEXT NOT NULL DEFAULT '',
  doc_kind_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- friend materials (FriendMaterialDB; notes = title, label_list = customer property ids) and their photos (FriendPhotoDB)
CREATE TABLE IF NOT EXISTS friend_material (
  id INT AUTO_INCREMENT PRIMARY KEY,
  content TEXT NOT NULL DEFAULT '',
  label_list VARCHAR(255) NOT NULL DEFAULT '',
  source VARCHAR(255) NOT NULL DEFAULT '',
  notes VARCHAR(255) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS friend_photo (
  id INT AUTO_INCREMENT PRIMARY KEY,
  friend_id INT NOT NULL DEFAULT 0,
  server_ip VARCHAR(64) NOT NULL DEFAULT '',
  org_name VARCHAR(255) NOT NULL DEFAULT '',
  restore_path VARCHAR(255) NOT NULL DEFAULT '',
  create_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- WeChat data screens (contacts, messages, money transfers, add requests, documents)
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS rcontact_type INT NOT NULL DEFAULT 1;
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS qq_num VARCHAR(32) NOT NULL DEFAULT '';
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS province VARCHAR(64) NOT NULL DEFAULT '';
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS city VARCHAR(64) NOT NULL DEFAULT '';
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS signature VARCHAR(255) NOT NULL DEFAULT '';
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS sex INT NOT NULL DEFAULT 0;
ALTER TABLE wx_add_quest_history ADD COLUMN IF NOT EXISTS alias VARCHAR(64) NOT NULL DEFAULT '';
ALTER TABLE wx_add_quest_history ADD COLUMN IF NOT EXISTS province VARCHAR(64) NOT NULL DEFAULT '';
ALTER TABLE wx_add_quest_history ADD COLUMN IF NOT EXISTS city VARCHAR(64) NOT NULL DEFAULT '';
ALTER TABLE wx_add_quest_history ADD COLUMN IF NOT EXISTS signature VARCHAR(255) NOT NULL DEFAULT '';

CREATE TABLE IF NOT EXISTS weixin_money (
  id INT AUTO_INCREMENT PRIMARY KEY,
  msgid VARCHAR(64) NOT NULL DEFAULT '',
  owner_uin VARCHAR(64) NOT NULL DEFAULT '',
  rcontact_id INT NOT NULL DEFAULT 0,
  directs INT NOT NULL DEFAULT 0,
  feedesc DECIMAL(12,2) NOT NULL DEFAULT 0,
  paysubtype VARCHAR(16) NOT NULL DEFAULT '',
  transactionid VARCHAR(64) NOT NULL DEFAULT '',
  transferid VARCHAR(64) NOT NULL DEFAULT '',
  pay_memo VARCHAR(255) NOT NULL DEFAULT '',
  url VARCHAR(1000) NOT NULL DEFAULT '',
  action VARCHAR(64) NOT NULL DEFAULT '',
  is_sign INT NOT NULL DEFAULT 0,
  sign_date DATETIME NULL,
  trans_date DATETIME NULL,
  transfer_time DATETIME NULL,
  invalidtime DATETIME NULL,
  begintransfertime DATETIME NULL,
  create_time DATETIME NULL,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  KEY idx_weixin_money_owner (owner_uin),
  KEY idx_weixin_money_rcontact (rcontact_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS weixin_document (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  msg_id VARCHAR(64) NOT NULL DEFAULT '',
  server_ip VARCHAR(64) NOT NULL DEFAULT '',
  file_name VARCHAR(255) NOT NULL DEFAULT '',
  file_size INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_weixin_document_msg (uin, msg_id)
) DEFAULT CHARSET=utf8mb4;

-- Allowed status changes of the account-opening workflow (CustomerStatusDefineDB.canChangeStatus):
-- a customer in status_id may move to next_status_id; a status without rows may move to any defined status.
CREATE TABLE IF NOT EXISTS customer_status_change (
  id INT AUTO_INCREMENT PRIMARY KEY,
  status_id INT NOT NULL DEFAULT 0,
  next_status_id INT NOT NULL DEFAULT 0,
  KEY idx_customer_status_change_status (status_id)
) DEFAULT CHARSET=utf8mb4;

-- WeChat core: what the WeChat window's accounts store (ChatCore.db.DBObjTransfer).
-- Contacts: is_effective 1 = in the friend list (0 deleted or blocked), is_black 1 = blocked, the WeChat
-- AttrStatus/VerifyFlag, and the CRM province/city their WeChat province/city names stand for.
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS is_effective INT NOT NULL DEFAULT 1;
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS is_black INT NOT NULL DEFAULT 0;
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS attr_status VARCHAR(32) NOT NULL DEFAULT '0';
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS verify_flag INT NOT NULL DEFAULT 0;
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS province_id INT NOT NULL DEFAULT 0;
ALTER TABLE weixin_rcontact ADD COLUMN IF NOT EXISTS city_id INT NOT NULL DEFAULT 0;
-- is_repeat 1 = the requester is already another account's customer (wx_customer_repeat)
ALTER TABLE wx_add_quest_history ADD COLUMN IF NOT EXISTS is_repeat INT NOT NULL DEFAULT 0;

-- Members of WeChat groups: uin the staff account, owner_rcontact_id the group in weixin_rcontact.
CREATE TABLE IF NOT EXISTS weixin_group_members (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  owner_rcontact_id INT NOT NULL DEFAULT 0,
  user_name VARCHAR(128) NOT NULL DEFAULT '',
  member_uin VARCHAR(64) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  display_name VARCHAR(128) NOT NULL DEFAULT '',
  remark_name VARCHAR(128) NOT NULL DEFAULT '',
  alias VARCHAR(64) NOT NULL DEFAULT '',
  attr_status VARCHAR(32) NOT NULL DEFAULT '',
  sex VARCHAR(8) NOT NULL DEFAULT '',
  province VARCHAR(64) NOT NULL DEFAULT '',
  city VARCHAR(64) NOT NULL DEFAULT '',
  signature VARCHAR(255) NOT NULL DEFAULT '',
  create_time DATETIME NULL,
  KEY idx_weixin_group_members_group (owner_rcontact_id),
  KEY idx_weixin_group_members_uin (uin)
) DEFAULT CHARSET=utf8mb4;

-- Friends a staff account lost or deleted and groups it left (rcontact_type 1 friend, 2 group).
CREATE TABLE IF NOT EXISTS wx_delete_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  owner_uin VARCHAR(64) NOT NULL DEFAULT '',
  rcontact_id INT NOT NULL DEFAULT 0,
  user_name VARCHAR(128) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  remark_name VARCHAR(128) NOT NULL DEFAULT '',
  alias VARCHAR(64) NOT NULL DEFAULT '',
  rcontact_type INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_wx_delete_history_owner (owner_uin)
) DEFAULT CHARSET=utf8mb4;

-- Logins (directs 0) and logouts (directs 1) of the staff accounts; sync_number is the sync result at logout.
CREATE TABLE IF NOT EXISTS weixin_login_history (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  directs INT NOT NULL DEFAULT 0,
  way INT NOT NULL DEFAULT 0,
  sync_number INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_weixin_login_history_uin (uin)
) DEFAULT CHARSET=utf8mb4;

-- A friend request from someone who is already a customer (exits_customer_id on the account exits_uin).
CREATE TABLE IF NOT EXISTS wx_customer_repeat (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  user_name VARCHAR(128) NOT NULL DEFAULT '',
  nick_name VARCHAR(128) NOT NULL DEFAULT '',
  alias VARCHAR(64) NOT NULL DEFAULT '',
  exits_customer_id INT NOT NULL DEFAULT 0,
  exits_uin VARCHAR(64) NOT NULL DEFAULT '',
  new_customer_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  group_id INT NOT NULL DEFAULT 0,
  create_time DATETIME NULL,
  KEY idx_wx_customer_repeat_uin (uin)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS weixin_sync_error (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  content TEXT NULL,
  create_time DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- The latest-contact list of a staff account as it was at logout.
CREATE TABLE IF NOT EXISTS weixin_last_contact (
  id INT AUTO_INCREMENT PRIMARY KEY,
  uin VARCHAR(64) NOT NULL DEFAULT '',
  rcontact_id INT NOT NULL DEFAULT 0,
  sort_index INT NOT NULL DEFAULT 0,
  unread_count INT NOT NULL DEFAULT 0,
  last_draft TEXT NULL,
  KEY idx_weixin_last_contact_uin (uin)
) DEFAULT CHARSET=utf8mb4;

-- Messages a user keeps as favourites: content is the message JSON, remark the user's label.
CREATE TABLE IF NOT EXISTS weixin_favourite (
  id INT AUTO_INCREMENT PRIMARY KEY,
  msg_id VARCHAR(64) NOT NULL DEFAULT '',
  uin VARCHAR(64) NOT NULL DEFAULT '',
  user_id INT NOT NULL DEFAULT 0,
  remark VARCHAR(128) NOT NULL DEFAULT '',
  content MEDIUMTEXT NULL,
  create_time DATETIME NULL,
  KEY idx_weixin_favourite_user (user_id)
) DEFAULT CHARSET=utf8mb4;

-- WeChat window settings of a user: auto reply auto_text after auto_time idle minutes (below 0: off).
CREATE TABLE IF NOT EXISTS wx_setting (
  user_id INT NOT NULL PRIMARY KEY,
  auto_time INT NOT NULL DEFAULT -1,
  auto_text VARCHAR(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- WeChat window: sends of a copywriting piece (SendCopyWriterForm, CopyWriteSendDB); read_weixin_id = weixin_rcontact.id
CREATE TABLE IF NOT EXISTS copy_write_send (
  id INT AUTO_INCREMENT PRIMARY KEY,
  copy_writer_id INT NOT NULL DEFAULT 0,
  copy_writer_title VARCHAR(255) NOT NULL DEFAULT '',
  group_id INT NOT NULL DEFAULT 0,
  user_id INT NOT NULL DEFAULT 0,
  read_weixin_id INT NOT NULL DEFAULT 0,
  read_weixin_name VARCHAR(128) NOT NULL DEFAULT '',
  read_weixin_type INT NOT NULL DEFAULT 0,
  send_weixin_uin VARCHAR(64) NOT NULL DEFAULT '',
  send_weixin_name VARCHAR(128) NOT NULL DEFAULT '',
  send_time DATETIME NULL,
  KEY idx_copy_write_send_uin (send_weixin_uin, copy_writer_id)
) DEFAULT CHARSET=utf8mb4;
