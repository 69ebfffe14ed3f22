-- Database of the ServerUI data layer: the eleven tables and the procedures that the ColTbl
-- classes call. Every statement can run again on a loaded database.
CREATE DATABASE IF NOT EXISTS serverui CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'serverui'@'localhost' IDENTIFIED BY 'serverui';
GRANT ALL PRIVILEGES ON serverui.* TO 'serverui'@'localhost';
USE serverui;

CREATE TABLE IF NOT EXISTS `user` (
  user_id VARCHAR(64) NOT NULL PRIMARY KEY,
  password VARCHAR(128), authority_level VARCHAR(32), name VARCHAR(64), email VARCHAR(128),
  status INT, logintime DATETIME, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS user_info (
  user_id VARCHAR(64) NOT NULL PRIMARY KEY,
  nickname VARCHAR(64), school VARCHAR(64), grade VARCHAR(32), total_learn_time DATETIME,
  total_attendance_date INT, total_know_word INT, exam_rate DOUBLE, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS voca (
  voca_note_id VARCHAR(64) NOT NULL, word VARCHAR(128) NOT NULL,
  mean VARCHAR(255), word_class VARCHAR(32), overlapping_number INT, importance_level INT,
  sentences_example TEXT, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  PRIMARY KEY (voca_note_id, word));

CREATE TABLE IF NOT EXISTS voca_note (
  voca_note_id VARCHAR(64) NOT NULL PRIMARY KEY,
  voca_unit_id VARCHAR(64), word_number INT, type VARCHAR(32), remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS voca_unit (
  voca_unit_id VARCHAR(64) NOT NULL PRIMARY KEY,
  textbook_id VARCHAR(64), title VARCHAR(255), word_number INT, type VARCHAR(32), remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS textbook (
  textbook_id VARCHAR(64) NOT NULL PRIMARY KEY,
  title VARCHAR(255), publishing_date DATETIME, company_name VARCHAR(128), school VARCHAR(64),
  grade VARCHAR(32), word_number INT, status INT, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS publishing_company (
  company_id VARCHAR(64) NOT NULL PRIMARY KEY,
  company_name VARCHAR(128), email VARCHAR(128), status INT, phone_number VARCHAR(32), remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS monthly_learn_info (
  monthly_learn_info_id VARCHAR(64) NOT NULL PRIMARY KEY,
  user_id VARCHAR(64), learn_month VARCHAR(16), learning_time INT, new_know_word INT,
  exam_rate DOUBLE, attendance_date INT, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS weekly_learn_info (
  weekly_learn_info_id VARCHAR(64) NOT NULL PRIMARY KEY,
  monthly_learn_info_id VARCHAR(64), learn_week VARCHAR(16), learning_time INT, new_know_word INT,
  exam_rate DOUBLE, attendance_date INT, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS daily_learn_info (
  daily_learn_info_id VARCHAR(64) NOT NULL PRIMARY KEY,
  weekly_learn_info_id VARCHAR(64), user_id VARCHAR(64), learn_day DATETIME, learning_time INT,
  new_know_word INT, exam_rate DOUBLE, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

CREATE TABLE IF NOT EXISTS learn_info (
  learn_info_id VARCHAR(64) NOT NULL PRIMARY KEY,
  day_learn_info_id VARCHAR(64), voca_note_id VARCHAR(64), learning_time INT, new_know_word INT,
  exam_rate DOUBLE, remark VARCHAR(255),
  create_time DATETIME DEFAULT CURRENT_TIMESTAMP,
  update_time DATETIME DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);

DELIMITER //

-- Shared by every X__Select: all rows of I_FROM when I_WHERE is NULL or empty, else the rows that
-- match I_WHERE, a condition written without the word WHERE.
CREATE OR REPLACE PROCEDURE select_where(IN I_FROM TEXT, IN I_WHERE TEXT)
BEGIN
  SET @select_sql = CONCAT('SELECT * FROM ', I_FROM,
    IF(IFNULL(I_WHERE, '') = '', '', CONCAT(' WHERE ', I_WHERE)));
  PREPARE select_stmt FROM @select_sql;
  EXECUTE select_stmt;
  DEALLOCATE PREPARE select_stmt;
END //

CREATE OR REPLACE PROCEDURE user__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('`user`', I_WHERE); END //
CREATE OR REPLACE PROCEDURE user_info__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('user_info', I_WHERE); END //
CREATE OR REPLACE PROCEDURE voca__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('voca', I_WHERE); END //
CREATE OR REPLACE PROCEDURE voca_note__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('voca_note', I_WHERE); END //
CREATE OR REPLACE PROCEDURE voca_unit__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('voca_unit', I_WHERE); END //
CREATE OR REPLACE PROCEDURE textbook__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('textbook', I_WHERE); END //
CREATE OR REPLACE PROCEDURE publishing_company__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('publishing_company', I_WHERE); END //
CREATE OR REPLACE PROCEDURE monthly_learn_info__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('monthly_learn_info', I_WHERE); END //
CREATE OR REPLACE PROCEDURE daily_learn_info__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('daily_learn_info', I_WHERE); END //
-- A week's and a learning record's user_id come from the month and the day they belong to.
CREATE OR REPLACE PROCEDURE weekly_learn_info__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('(SELECT w.*, m.user_id FROM weekly_learn_info w LEFT JOIN monthly_learn_info m
  ON m.monthly_learn_info_id = w.monthly_learn_info_id) weekly', I_WHERE); END //
CREATE OR REPLACE PROCEDURE learn_info__Select(IN I_WHERE TEXT)
BEGIN CALL select_where('(SELECT l.*, d.user_id FROM learn_info l LEFT JOIN daily_learn_info d
  ON d.daily_learn_info_id = l.day_learn_info_id) learn', I_WHERE); END //

-- Each X__UpdateNInsert updates the row with the given key where it exists, else inserts it.
CREATE OR REPLACE PROCEDURE user__UpdateNInsert(IN I_user_id VARCHAR(64), IN I_password VARCHAR(128),
  IN I_authority_level VARCHAR(32), IN I_name VARCHAR(64), IN I_email VARCHAR(128), IN I_status INT,
  IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO `user` (user_id, password, authority_level, name, email, status, remark)
  VALUES (I_user_id, I_password, I_authority_level, I_name, I_email, I_status, I_remark)
  ON DUPLICATE KEY UPDATE password = I_password, authority_level = I_authority_level, name = I_name,
    email = I_email, status = I_status, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE user_info__UpdateNInsert(IN I_user_id VARCHAR(64), IN I_nickname VARCHAR(64),
  IN I_school VARCHAR(64), IN I_grade VARCHAR(32), IN I_total_learn_time DATETIME,
  IN I_total_attendance_date INT, IN I_total_know_word INT, IN I_exam_rate DOUBLE, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO user_info (user_id, nickname, school, grade, total_learn_time, total_attendance_date,
    total_know_word, exam_rate, remark)
  VALUES (I_user_id, I_nickname, I_school, I_grade, I_total_learn_time, I_total_attendance_date,
    I_total_know_word, I_exam_rate, I_remark)
  ON DUPLICATE KEY UPDATE nickname = I_nickname, school = I_school, grade = I_grade,
    total_learn_time = I_total_learn_time, total_attendance_date = I_total_attendance_date,
    total_know_word = I_total_know_word, exam_rate = I_exam_rate, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE voca__UpdateNInsert(IN I_voca_note_id VARCHAR(64), IN I_word VARCHAR(128),
  IN I_mean VARCHAR(255), IN I_word_class VARCHAR(32), IN I_overlapping_number INT,
  IN I_importance_level INT, IN I_sentences_example TEXT, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO voca (voca_note_id, word, mean, word_class, overlapping_number, importance_level,
    sentences_example, remark)
  VALUES (I_voca_note_id, I_word, I_mean, I_word_class, I_overlapping_number, I_importance_level,
    I_sentences_example, I_remark)
  ON DUPLICATE KEY UPDATE mean = I_mean, word_class = I_word_class,
    overlapping_number = I_overlapping_number, importance_level = I_importance_level,
    sentences_example = I_sentences_example, remark = I_remark;
END //

-- The note, unit and textbook saves hand back the id of the row written in their OUT parameter:
-- a new one when the id given is NULL or empty.
CREATE OR REPLACE PROCEDURE voca_note__UpdateNInsert(IN I_voca_unit_id VARCHAR(64),
  IN I_voca_note_id VARCHAR(64), IN I_word_number INT, IN I_type VARCHAR(32), IN I_remark VARCHAR(255),
  OUT O_voca_note_id VARCHAR(64))
BEGIN
  IF IFNULL(I_voca_note_id, '') = '' THEN SET O_voca_note_id = UUID();
  ELSE SET O_voca_note_id = I_voca_note_id; END IF;
  INSERT INTO voca_note (voca_note_id, voca_unit_id, word_number, type, remark)
  VALUES (O_voca_note_id, I_voca_unit_id, I_word_number, I_type, I_remark)
  ON DUPLICATE KEY UPDATE voca_unit_id = I_voca_unit_id, word_number = I_word_number, type = I_type,
    remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE voca_unit__UpdateNInsert(IN I_voca_unit_id VARCHAR(64),
  IN I_textbook_id VARCHAR(64), IN I_title VARCHAR(255), IN I_word_number INT, IN I_type VARCHAR(32),
  IN I_remark VARCHAR(255), OUT O_voca_unit_id VARCHAR(64))
BEGIN
  IF IFNULL(I_voca_unit_id, '') = '' THEN SET O_voca_unit_id = UUID();
  ELSE SET O_voca_unit_id = I_voca_unit_id; END IF;
  INSERT INTO voca_unit (voca_unit_id, textbook_id, title, word_number, type, remark)
  VALUES (O_voca_unit_id, I_textbook_id, I_title, I_word_number, I_type, I_remark)
  ON DUPLICATE KEY UPDATE textbook_id = I_textbook_id, title = I_title, word_number = I_word_number,
    type = I_type, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE textbook__UpdateNInsert(IN I_textbook_id VARCHAR(64), IN I_title VARCHAR(255),
  IN I_publishing_date DATETIME, IN I_company_name VARCHAR(128), IN I_school VARCHAR(64),
  IN I_grade VARCHAR(32), IN I_word_number INT, IN I_status INT, IN I_remark VARCHAR(255),
  OUT O_textbook_id VARCHAR(64))
BEGIN
  IF IFNULL(I_textbook_id, '') = '' THEN SET O_textbook_id = UUID();
  ELSE SET O_textbook_id = I_textbook_id; END IF;
  INSERT INTO textbook (textbook_id, title, publishing_date, company_name, school, grade, word_number,
    status, remark)
  VALUES (O_textbook_id, I_title, I_publishing_date, I_company_name, I_school, I_grade, I_word_number,
    I_status, I_remark)
  ON DUPLICATE KEY UPDATE title = I_title, publishing_date = I_publishing_date,
    company_name = I_company_name, school = I_school, grade = I_grade, word_number = I_word_number,
    status = I_status, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE publishing_company__UpdateNInsert(IN I_company_id VARCHAR(64),
  IN I_company_name VARCHAR(128), IN I_email VARCHAR(128), IN I_status INT,
  IN I_phone_number VARCHAR(32), IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO publishing_company (company_id, company_name, email, status, phone_number, remark)
  VALUES (I_company_id, I_company_name, I_email, I_status, I_phone_number, I_remark)
  ON DUPLICATE KEY UPDATE company_name = I_company_name, email = I_email, status = I_status,
    phone_number = I_phone_number, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE monthly_learn_info__UpdateNInsert(IN I_monthly_learn_info_id VARCHAR(64),
  IN I_user_id VARCHAR(64), IN I_learn_month VARCHAR(16), IN I_learning_time INT,
  IN I_new_know_word INT, IN I_exam_rate DOUBLE, IN I_attendance_date INT, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO monthly_learn_info (monthly_learn_info_id, user_id, learn_month, learning_time,
    new_know_word, exam_rate, attendance_date, remark)
  VALUES (I_monthly_learn_info_id, I_user_id, I_learn_month, I_learning_time, I_new_know_word,
    I_exam_rate, I_attendance_date, I_remark)
  ON DUPLICATE KEY UPDATE user_id = I_user_id, learn_month = I_learn_month,
    learning_time = I_learning_time, new_know_word = I_new_know_word, exam_rate = I_exam_rate,
    attendance_date = I_attendance_date, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE weekly_learn_info__UpdateNInsert(IN I_weekly_learn_info_id VARCHAR(64),
  IN I_monthly_learn_info_id VARCHAR(64), IN I_learn_week VARCHAR(16), IN I_learning_time INT,
  IN I_new_know_word INT, IN I_exam_rate DOUBLE, IN I_attendance_date INT, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO weekly_learn_info (weekly_learn_info_id, monthly_learn_info_id, learn_week,
    learning_time, new_know_word, exam_rate, attendance_date, remark)
  VALUES (I_weekly_learn_info_id, I_monthly_learn_info_id, I_learn_week, I_learning_time,
    I_new_know_word, I_exam_rate, I_attendance_date, I_remark)
  ON DUPLICATE KEY UPDATE monthly_learn_info_id = I_monthly_learn_info_id, learn_week = I_learn_week,
    learning_time = I_learning_time, new_know_word = I_new_know_word, exam_rate = I_exam_rate,
    attendance_date = I_attendance_date, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE daily_learn_info__UpdateNInsert(IN I_daily_learn_info_id VARCHAR(64),
  IN I_weekly_learn_info_id VARCHAR(64), IN I_user_id VARCHAR(64), IN I_learn_day DATETIME,
  IN I_learning_time INT, IN I_new_know_word INT, IN I_exam_rate DOUBLE, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO daily_learn_info (daily_learn_info_id, weekly_learn_info_id, user_id, learn_day,
    learning_time, new_know_word, exam_rate, remark)
  VALUES (I_daily_learn_info_id, I_weekly_learn_info_id, I_user_id, I_learn_day, I_learning_time,
    I_new_know_word, I_exam_rate, I_remark)
  ON DUPLICATE KEY UPDATE weekly_learn_info_id = I_weekly_learn_info_id, user_id = I_user_id,
    learn_day = I_learn_day, learning_time = I_learning_time, new_know_word = I_new_know_word,
    exam_rate = I_exam_rate, remark = I_remark;
END //

CREATE OR REPLACE PROCEDURE learn_info__UpdateNInsert(IN I_learn_info_id VARCHAR(64),
  IN I_day_learn_info_id VARCHAR(64), IN I_voca_note_id VARCHAR(64), IN I_learning_time INT,
  IN I_new_know_word INT, IN I_exam_rate DOUBLE, IN I_remark VARCHAR(255))
BEGIN
  INSERT INTO learn_info (learn_info_id, day_learn_info_id, voca_note_id, learning_time,
    new_know_word, exam_rate, remark)
  VALUES (I_learn_info_id, I_day_learn_info_id, I_voca_note_id, I_learning_time, I_new_know_word,
    I_exam_rate, I_remark)
  ON DUPLICATE KEY UPDATE day_learn_info_id = I_day_learn_info_id, voca_note_id = I_voca_note_id,
    learning_time = I_learning_time, new_know_word = I_new_know_word, exam_rate = I_exam_rate,
    remark = I_remark;
END //

DELIMITER ;
