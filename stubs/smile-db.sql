-- Stand-in for the SMILE core database: only the tables and stored procedures that smile-client-api calls.
CREATE DATABASE IF NOT EXISTS smile;
CREATE USER IF NOT EXISTS 'smile'@'localhost' IDENTIFIED BY 'smile';
GRANT ALL ON smile.* TO 'smile'@'localhost';
USE smile;

CREATE TABLE IF NOT EXISTS ls_application (
    id INT AUTO_INCREMENT PRIMARY KEY, c_code TEXT, applicdt DATE, lessee TEXT, name TEXT,
    leasetype INT, applstype INT, applsback INT, buyback INT, vendor INT, appstatus TEXT,
    loc_code TEXT, cat_code TEXT, ind_code TEXT, supp_code TEXT, yearmade TEXT, mktcode TEXT,
    module INT, jnsguna TEXT, descs TEXT, curr_user TEXT, product_facility_code TEXT,
    campaign_code TEXT, split_po TEXT, price_list_code TEXT, rental_pay INT, tenor INT,
    allow_deviation TEXT, purpose_loan_hd_code INT, purpose_loan_dt_code INT, loc_code_bi TEXT,
    ojk_tujuan_pembiayaan TEXT, ojk_sumber_pembiayaan TEXT, mcode TEXT, strclease TEXT,
    golive_date DATE, contract_date DATE, bast_date DATE, reff_no TEXT, rate DECIMAL(9,4),
    amount_finance DECIMAL(18,2), cre_date DATETIME, cre_by TEXT, cre_ip_address TEXT,
    mod_date DATETIME, mod_by TEXT, mod_ip_address TEXT
);

CREATE TABLE IF NOT EXISTS ls_agreement (
    lsagree VARCHAR(50) PRIMARY KEY, ls_applicationid INT, cre_date DATETIME
);

CREATE TABLE IF NOT EXISTS api_log_smile (
    id INT AUTO_INCREMENT PRIMARY KEY, code_header TEXT, status TEXT, reff_no TEXT,
    log_description TEXT, mod_date DATETIME, mod_by TEXT, mod_ip_address TEXT
);

DELIMITER //

CREATE OR REPLACE PROCEDURE xsp_ls_application_insert_appgolive_api(
    p_c_code TEXT, p_applicdt DATE, p_lessee TEXT, p_name TEXT, p_leasetype INT, p_applstype INT,
    p_applsback INT, p_buyback INT, p_vendor INT, p_appstatus TEXT, p_loc_code TEXT,
    p_cat_code TEXT, p_ind_code TEXT, p_supp_code TEXT, p_yearmade TEXT, p_mktcode TEXT,
    p_module INT, p_jnsguna TEXT, p_descs TEXT, p_curr_user TEXT, p_product_facility_code TEXT,
    p_campaign_code TEXT, p_split_po TEXT, p_price_list_code TEXT, p_rental_pay INT, p_tenor INT,
    p_allow_deviation TEXT, p_purpose_loan_hd_code INT, p_purpose_loan_dt_code INT,
    p_loc_code_bi TEXT, p_ojk_tujuan_pembiayaan TEXT, p_ojk_sumber_pembiayaan TEXT, p_mcode TEXT,
    p_strclease TEXT, p_golive_date DATE, p_contract_date DATE, p_bast_date DATE, p_reff_no TEXT,
    p_rate DECIMAL(9,4), p_amount_finance DECIMAL(18,2), p_cre_date DATETIME, p_cre_by TEXT,
    p_cre_ip_address TEXT, p_mod_date DATETIME, p_mod_by TEXT, p_mod_ip_address TEXT)
BEGIN
    INSERT INTO ls_application VALUES (NULL, p_c_code, p_applicdt, p_lessee, p_name,
        p_leasetype, p_applstype, p_applsback, p_buyback, p_vendor, p_appstatus,
        p_loc_code, p_cat_code, p_ind_code, p_supp_code, p_yearmade, p_mktcode,
        p_module, p_jnsguna, p_descs, p_curr_user, p_product_facility_code,
        p_campaign_code, p_split_po, p_price_list_code, p_rental_pay, p_tenor,
        p_allow_deviation, p_purpose_loan_hd_code, p_purpose_loan_dt_code, p_loc_code_bi,
        p_ojk_tujuan_pembiayaan, p_ojk_sumber_pembiayaan, p_mcode, p_strclease,
        p_golive_date, p_contract_date, p_bast_date, p_reff_no, p_rate,
        p_amount_finance, p_cre_date, p_cre_by, p_cre_ip_address,
        p_mod_date, p_mod_by, p_mod_ip_address);
    INSERT INTO ls_agreement VALUES (CONCAT(p_c_code, LPAD(LAST_INSERT_ID(), 7, '0')), LAST_INSERT_ID(), p_cre_date);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE xsp_ls_agreement_getrow_api(p_ls_applicationid INT)
BEGIN
    SELECT * FROM ls_agreement WHERE ls_applicationid = p_ls_applicationid;
END //

CREATE OR REPLACE PROCEDURE xsp_api_log_smile_insert(p_code_header TEXT, p_status TEXT, p_reff_no TEXT,
    p_log_description TEXT, p_mod_date DATETIME, p_mod_by TEXT, p_mod_ip_address TEXT)
BEGIN
    INSERT INTO api_log_smile VALUES (NULL, p_code_header, p_status, p_reff_no,
        p_log_description, p_mod_date, p_mod_by, p_mod_ip_address);
END //

DELIMITER ;
