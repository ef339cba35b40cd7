// CrmMessageBox is called across the whole program; its namespace is imported once here.
global using com.solvetec.crm.form;
