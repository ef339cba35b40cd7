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

-- The salesman's grants: 118 公告, 233, 124 (the three of the lite edition), 77 客户, 56 站内信息.
INSERT INTO role_privilege (role_id, resource_id) VALUES
  (2, 118), (2, 233), (2, 124), (2, 77), (2, 56);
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
