/*
 * lordalia.gohub.client: the native C API that gohubtest P/Invokes (008's GohubClient.cs).
 *
 * Each gohub_* export is a one-line trampoline into a table of function pointers. The first call
 * fills the table: it loads the managed driver LordaLia.Gohub.Client.Driver.dll from the directory
 * of this library into the caller's Mono domain (Mono's embedding API; the mono runtime that runs
 * the caller provides the symbols) and calls LordaLia.Gohub.Client.Driver.Exports.Register(table).
 *
 * The trampolines were generated once from the [DllImport] declarations: IntPtr is void *, string
 * is const char * (UTF-8 under Mono), an LPWStr string is const uint16_t *, bool, int and the
 * status enums are int32_t, UInt32 and UInt64 are uint32_t and uint64_t.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>

#define EXPORT __attribute__((visibility("default")))
#define DRIVER "LordaLia.Gohub.Client.Driver.dll"

/* (name, function) pairs, filled by the managed Register; a null name ends the table. */
static struct { const char *name; void *fn; } table[] = {
	{ "gohub_codepage" },
	{ "gohub_set_codepage" },
	{ "gohub_encoding_codepage" },
	{ "gohub_connect" },
	{ "gohub_disconnect" },
	{ "gohub_load_document" },
	{ "gohub_create_document" },
	{ "gohub_query_document" },
	{ "gohub_query_next_document" },
	{ "gohub_query_next_document2" },
	{ "gohub_document_id" },
	{ "gohub_document_revision" },
	{ "gohub_document_text" },
	{ "gohub_document_data_text" },
	{ "gohub_document_measure_equip_num" },
	{ "gohub_document_business_unit_num" },
	{ "gohub_document_get_verified_empty_weight_for_wagon" },
	{ "gohub_document_set_verified_empty_weight_for_wagon" },
	{ "gohub_document_get_foreign_not_accept" },
	{ "gohub_document_warrant_type" },
	{ "gohub_document_set_warrant_type" },
	{ "gohub_document_set_measure_equip_num_w" },
	{ "gohub_document_set_business_unit_num_w" },
	{ "gohub_document_size" },
	{ "gohub_send_document" },
	{ "gohub_send_received_document" },
	{ "gohub_save_document" },
	{ "gohub_save_document_data" },
	{ "gohub_close_document" },
	{ "gohub_reclaim_document" },
	{ "gohub_delete_document" },
	{ "gohub_document_status" },
	{ "gohub_document_get_otpr" },
	{ "gohub_document_get_otpr_string" },
	{ "gohub_document_get_otpr_string_w" },
	{ "gohub_query_dispatch_info" },
	{ "gohub_document_info_count" },
	{ "gohub_document_info_description" },
	{ "gohub_document_info_is_empty" },
	{ "gohub_document_info_wag_owner" },
	{ "gohub_document_info_date" },
	{ "gohub_document_info_number" },
	{ "gohub_document_info_type" },
	{ "gohub_query_pstd_info" },
	{ "gohub_pstd_info_count" },
	{ "gohub_pstd_info_arrivaldate" },
	{ "gohub_pstd_info_departuredate" },
	{ "gohub_pstd_info_reqdate" },
	{ "gohub_pstd_info_number" },
	{ "gohub_query_and_save_document_printable_form" },
	{ "gohub_query_and_save_fdu92_printable_form" },
	{ "gohub_query_and_save_gu46_printable_form" },
	{ "gohub_query_and_save_gu45_printable_form" },
	{ "gohub_query_and_save_document_archive" },
	{ "gohub_clear_all_filters" },
	{ "gohub_set_filter_by_document_status" },
	{ "gohub_set_filter_by_document_number" },
	{ "gohub_set_filter_by_wagon_number" },
	{ "gohub_set_filter_by_departure_client" },
	{ "gohub_set_filter_by_departure_payer" },
	{ "gohub_set_filter_by_departure_station" },
	{ "gohub_set_filter_by_arrival_client" },
	{ "gohub_set_filter_by_arrival_payer" },
	{ "gohub_set_filter_by_arrival_station" },
	{ "gohub_get_filter_by_document_status" },
	{ "gohub_get_filter_by_document_number" },
	{ "gohub_get_filter_by_wagon_number" },
	{ "gohub_get_filter_by_departure_client" },
	{ "gohub_get_filter_by_departure_payer" },
	{ "gohub_get_filter_by_departure_station" },
	{ "gohub_get_filter_by_arrival_client" },
	{ "gohub_get_filter_by_arrival_payer" },
	{ "gohub_get_filter_by_arrival_station" },
	{ "gohub_load_attachment" },
	{ "gohub_load_smgs_attachment" },
	{ "gohub_load_attachment_with_user_data" },
	{ "gohub_load_smgs_attachment_with_user_data" },
	{ "gohub_send_attachment" },
	{ "gohub_query_attachment" },
	{ "gohub_query_attachment_with_user_data" },
	{ "gohub_save_attachment" },
	{ "gohub_save_attachment_with_user_data" },
	{ "gohub_delete_attachment" },
	{ "gohub_close_attachment" },
	{ "gohub_attachment_id" },
	{ "gohub_attachment_description" },
	{ "gohub_attachment_type_code" },
	{ "gohub_attachment_name" },
	{ "gohub_attachment_reg_number" },
	{ "gohub_attachment_reg_date" },
	{ "gohub_attachment_valid_from" },
	{ "gohub_attachment_valid_to" },
	{ "gohub_attachment_count" },
	{ "gohub_attachment_id_by_index" },
	{ "gohub_load_edata" },
	{ "gohub_load_edata_simple" },
	{ "gohub_query_next_edata" },
	{ "gohub_send_edata" },
	{ "gohub_update_edata" },
	{ "gohub_query_edata" },
	{ "gohub_query_edata_for_attachment" },
	{ "gohub_save_edata" },
	{ "gohub_edata_load_data" },
	{ "gohub_close_edata" },
	{ "gohub_edata_id" },
	{ "gohub_edata_revision" },
	{ "gohub_edata_revision_date" },
	{ "gohub_edata_doc_type" },
	{ "gohub_edata_status" },
	{ "gohub_edata_version" },
	{ "gohub_edata_attachment_id" },
	{ "gohub_query_pi_package" },
	{ "gohub_query_next_pi_package" },
	{ "gohub_save_pi_package" },
	{ "gohub_close_pi_package" },
	{ "gohub_pi_package_id" },
	{ "gohub_pi_package_revision" },
	{ "gohub_pi_package_revision_date" },
	{ "gohub_pi_package_consignment_id" },
	{ "gohub_pi_package_status" },
	{ "gohub_pi_package_pipacktoed_count" },
	{ "gohub_pi_package_pipacktoed" },
	{ "gohub_pipacktoed_id" },
	{ "gohub_pipacktoed_edata_id" },
	{ "gohub_pipacktoed_pi_package_id" },
	{ "gohub_pipacktoed_note" },
	{ "gohub_pipacktoed_status" },
	{ "gohub_pipacktoed_edata_version" },
	{ "gohub_add_edata_to_pi_package" },
	{ "gohub_document_has_signature" },
	{ "gohub_document_check_signature" },
	{ "gohub_document_signer_name" },
	{ "gohub_document_signer_info" },
	{ "gohub_document_sign_time" },
	{ "gohub_document_signature_count" },
	{ "gohub_document_signer_info_by_index" },
	{ "gohub_document_sign_time_by_index" },
	{ "gohub_document_signer_name_by_index" },
	{ "gohub_document_sign_status_by_index" },
	{ "gohub_document_sign_error_by_index" },
	{ "gohub_fdu92_has_signature" },
	{ "gohub_fdu92_check_signature" },
	{ "gohub_fdu92_signer_name" },
	{ "gohub_fdu92_signer_info" },
	{ "gohub_fdu92_sign_time" },
	{ "gohub_gu46_has_signature" },
	{ "gohub_gu46_check_signature" },
	{ "gohub_gu46_signer_name" },
	{ "gohub_gu46_signer_info" },
	{ "gohub_gu46_sign_time" },
	{ "gohub_gu45_has_signature" },
	{ "gohub_gu45_check_signature" },
	{ "gohub_gu45_signer_name" },
	{ "gohub_gu45_signer_info" },
	{ "gohub_gu45_sign_time" },
	{ "gohub_open_private_key" },
	{ "gohub_open_private_key_from_path" },
	{ "gohub_private_key_owner_name" },
	{ "gohub_private_key_owner_info" },
	{ "gohub_sign_document" },
	{ "gohub_sign_fdu92" },
	{ "gohub_sign_gu46" },
	{ "gohub_close_private_key" },
	{ "gohub_sign_gu27" },
	{ "gohub_delete_old_certs_csk_uz" },
	{ "gohub_keys_list" },
	{ "gohub_open_private_key_by_index" },
	{ "gohub_mount_file_key" },
	{ "gohub_unmount_file_key" },
	{ "gohub_query_mounted_file_keys" },
	{ "gohub_mounted_file_key_id" },
	{ "gohub_mounted_file_key_dir" },
	{ "gohub_last_error_code" },
	{ "gohub_last_error_title" },
	{ "gohub_last_error_text" },
	{ "gohub_document_warning" },
	{ "gohub_document_warning_w" },
	{ "gohub_query_eTechPdSaldo" },
	{ "gohub_saldo_count" },
	{ "gohub_eTechPdSaldo_PayerCode" },
	{ "gohub_eTechPdSaldo_RwCode" },
	{ "gohub_eTechPdSaldo_RwName" },
	{ "gohub_eTechPdSaldo_AgreeId" },
	{ "gohub_eTechPdSaldo_Saldo_UAH" },
	{ "gohub_eTechPdSaldo_Saldo_USD" },
	{ "gohub_eTechPdSaldo_Saldo" },
	{ "gohub_eTechPdSaldo_SaldoDateTime" },
	{ "gohub_query_fdu92" },
	{ "gohub_query_next_fdu92" },
	{ "gohub_send_fdu92" },
	{ "gohub_reject_fdu92" },
	{ "gohub_fdu92_id" },
	{ "gohub_fdu92_revision" },
	{ "gohub_fdu92_status" },
	{ "gohub_fdu92_text" },
	{ "gohub_fdu92_size" },
	{ "gohub_save_fdu92" },
	{ "gohub_load_fdu92" },
	{ "gohub_close_fdu92" },
	{ "gohub_query_fdu92_by_number" },
	{ "gohub_query_gu46" },
	{ "gohub_query_next_gu46" },
	{ "gohub_send_gu46" },
	{ "gohub_reject_gu46" },
	{ "gohub_gu46_id" },
	{ "gohub_gu46_revision" },
	{ "gohub_gu46_status" },
	{ "gohub_gu46_text" },
	{ "gohub_gu46_size" },
	{ "gohub_save_gu46" },
	{ "gohub_load_gu46" },
	{ "gohub_close_gu46" },
	{ "gohub_query_gu46_by_number" },
	{ "gohub_query_gu45" },
	{ "gohub_query_next_gu45" },
	{ "gohub_gu45_id" },
	{ "gohub_gu45_revision" },
	{ "gohub_gu45_status" },
	{ "gohub_gu45_text" },
	{ "gohub_gu45_size" },
	{ "gohub_save_gu45" },
	{ "gohub_close_gu45" },
	{ "gohub_query_gu45_by_number" },
	{ "gohub_load_gu27" },
	{ "gohub_create_gu27" },
	{ "gohub_query_gu27" },
	{ "gohub_query_next_gu27" },
	{ "gohub_gu27_id" },
	{ "gohub_gu27_revision" },
	{ "gohub_gu27_text" },
	{ "gohub_gu27_data_text" },
	{ "gohub_gu27_size" },
	{ "gohub_send_gu27" },
	{ "gohub_send_received_gu27" },
	{ "gohub_save_gu27" },
	{ "gohub_save_gu27_data" },
	{ "gohub_close_gu27" },
	{ "gohub_reclaim_gu27" },
	{ "gohub_delete_gu27" },
	{ "gohub_gu27_status" },
	{ "gohub_get_mp_months" },
	{ "gohub_query_and_save_orders_for_month" },
	{ "gohub_query_and_save_orders_for_month_with_relogin" },
	{ "gohub_query_inform_services_document" },
	{ "gohub_query_next_inform_services_document" },
	{ "gohub_save_inform_services_document" },
	{ "gohub_saveXml_inform_services_document" },
	{ "gohub_close_inform_services_document" },
	{ "gohub_inform_services_document_id" },
	{ "gohub_inform_services_document_revision" },
	{ "gohub_inform_services_document_filename" },
	{ "gohub_inform_services_document_comment" },
	{ "gohub_inform_services_document_created_date" },
	{ "gohub_inform_services_document_doc_date" },
	{ "gohub_inform_services_document_doc_is_empty" },
	{ "gohub_query_wagon_tech_info" },
	{ "gohub_wagon_num" },
	{ "gohub_wagon_adm_owner_name" },
	{ "gohub_wagon_owner" },
	{ "gohub_wagon_adm_renter_name" },
	{ "gohub_wagon_renter" },
	{ "gohub_wagon_operator" },
	{ "gohub_wagon_tare" },
	{ "gohub_wagon_capacity" },
	{ "gohub_wagon_resource_before_repair" },
	{ "gohub_wagon_plan_repair_date_text" },
	{ "gohub_wagon_long_base_text" },
	{ "gohub_wagon_rtp_ban" },
	{ "gohub_wagon_close_route_count" },
	{ "gohub_wagon_close_route" },
	{ "gohub_wagon_new_build_count" },
	{ "gohub_wagon_new_build" },
	{ "gohub_wagon_exit_ban_count" },
	{ "gohub_wagon_exit_ban" },
	{ "gohub_wagon_other_ban_note_count" },
	{ "gohub_wagon_other_ban_note" },
	{ "gohub_specialcondition_code" },
	{ "gohub_specialcondition_name" },
	{ "gohub_specialcondition_mnemocode" },
	{ "gohub_query_eOrderLoadNumber" },
	{ "gohub_eOrderLoadNumber_count" },
	{ "gohub_eOrderLoadNumber_EONumber" },
	{ "gohub_eOrderLoadNumber_Number" },
	{ "gohub_eOrderLoadNumber_WagonCount" },
	{ "gohub_eOrderLoadNumber_WagonCountApproved" },
	{ "gohub_eOrderLoadNumber_ConditionType" },
	{ "gohub_eOrderLoadNumber_ConditionText" },
	{ "gohub_eOrderLoadNumber_KRSCode" },
	{ "gohub_eOrderLoadNumber_KRSName" },
	{ "gohub_eOrderLoadNumber_WagonOwnerCode" },
	{ "gohub_eOrderLoadNumber_WagonOwnerName" },
	{ "gohub_eOrderLoadNumber_CargoEtsngCode" },
	{ "gohub_eOrderLoadNumber_CargoEtsngName" },
	{ "gohub_eOrderLoadNumber_WagonCountAvailable" },
	{ "gohub_eOrderLoadNumber_DoubleOper" },
	{ "gohub_eOrderLoadNumber_ShuttleTrain" },
	{ "gohub_eOrderLoadNumber_Date" },
	{ "gohub_eOrderLoadNumber_SenderCode" },
	{ "gohub_eOrderLoadNumber_SenderName" },
	{ "gohub_eOrderLoadNumber_RecipientCode" },
	{ "gohub_eOrderLoadNumber_RecipientName" },
	{ "gohub_eOrderLoadNumber_PayerCode" },
	{ "gohub_eOrderLoadNumber_PayerName" },
	{ "gohub_eOrderLoadNumber_WagonProperty" },
	{ "gohub_eOrderLoadNumber_EOrderId" },
	{ "gohub_eOrderLoadNumber_EOrderIdMessplane" },
	{ "gohub_eOrderLoadNumber_EOrderLoadId" },
	{ 0, 0 }
};

static void load(void)
{
	Dl_info self;
	char path[4096];
	char *slash;
	MonoAssembly *assembly;
	MonoClass *klass;
	MonoMethod *method;
	MonoObject *error = NULL;
	void *arg = table;
	void *args[1] = { &arg };

	dladdr((void *)load, &self);
	snprintf(path, sizeof path - sizeof DRIVER, "%s", self.dli_fname);
	slash = strrchr(path, '/');
	strcpy(slash ? slash + 1 : path, DRIVER);
	assembly = mono_domain_assembly_open(mono_domain_get(), path);
	klass = assembly ? mono_class_from_name(mono_assembly_get_image(assembly), "LordaLia.Gohub.Client.Driver", "Exports") : NULL;
	method = klass ? mono_class_get_method_from_name(klass, "Register", 1) : NULL;
	if (method)
		mono_runtime_invoke(method, NULL, args, &error);
	if (!method || error) {
		fprintf(stderr, "lordalia.gohub.client: cannot register the driver %s\n", path);
		abort();
	}
}

static void *slot(int i)
{
	if (!table[i].fn)
		load();
	return table[i].fn;
}

EXPORT int32_t gohub_codepage(void) { return ((int32_t(*)(void))slot(0))(); }
EXPORT int32_t gohub_set_codepage(int32_t codepage) { return ((int32_t(*)(int32_t))slot(1))(codepage); }
EXPORT int32_t gohub_encoding_codepage(const char *encodingName) { return ((int32_t(*)(const char *))slot(2))(encodingName); }
EXPORT void *gohub_connect(const char *host, int32_t port) { return ((void *(*)(const char *, int32_t))slot(3))(host, port); }
EXPORT int32_t gohub_disconnect(void *connection) { return ((int32_t(*)(void *))slot(4))(connection); }
EXPORT void *gohub_load_document(const char *path) { return ((void *(*)(const char *))slot(5))(path); }
EXPORT void *gohub_create_document(const char *content, int32_t size) { return ((void *(*)(const char *, int32_t))slot(6))(content, size); }
EXPORT void *gohub_query_document(void *connection, const char *documentId) { return ((void *(*)(void *, const char *))slot(7))(connection, documentId); }
EXPORT void *gohub_query_next_document(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(8))(connection, lastRevision); }
EXPORT void *gohub_query_next_document2(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(9))(connection, lastRevision); }
EXPORT void *gohub_document_id(void *document) { return ((void *(*)(void *))slot(10))(document); }
EXPORT int32_t gohub_document_revision(void *document) { return ((int32_t(*)(void *))slot(11))(document); }
EXPORT void *gohub_document_text(void *document) { return ((void *(*)(void *))slot(12))(document); }
EXPORT void *gohub_document_data_text(void *document, int32_t epdVersion) { return ((void *(*)(void *, int32_t))slot(13))(document, epdVersion); }
EXPORT void *gohub_document_measure_equip_num(void *document) { return ((void *(*)(void *))slot(14))(document); }
EXPORT void *gohub_document_business_unit_num(void *document) { return ((void *(*)(void *))slot(15))(document); }
EXPORT int32_t gohub_document_get_verified_empty_weight_for_wagon(void *document, int32_t wagonIndex) { return ((int32_t(*)(void *, int32_t))slot(16))(document, wagonIndex); }
EXPORT int32_t gohub_document_set_verified_empty_weight_for_wagon(void *document, int32_t wagonIndex, int32_t val) { return ((int32_t(*)(void *, int32_t, int32_t))slot(17))(document, wagonIndex, val); }
EXPORT int32_t gohub_document_get_foreign_not_accept(void *document) { return ((int32_t(*)(void *))slot(18))(document); }
EXPORT int32_t gohub_document_warrant_type(void *document) { return ((int32_t(*)(void *))slot(19))(document); }
EXPORT int32_t gohub_document_set_warrant_type(void *document, int32_t val) { return ((int32_t(*)(void *, int32_t))slot(20))(document, val); }
EXPORT int32_t gohub_document_set_measure_equip_num_w(void *document, const uint16_t *val) { return ((int32_t(*)(void *, const uint16_t *))slot(21))(document, val); }
EXPORT int32_t gohub_document_set_business_unit_num_w(void *document, const uint16_t *val) { return ((int32_t(*)(void *, const uint16_t *))slot(22))(document, val); }
EXPORT int32_t gohub_document_size(void *document) { return ((int32_t(*)(void *))slot(23))(document); }
EXPORT int32_t gohub_send_document(void *connection, void *document) { return ((int32_t(*)(void *, void *))slot(24))(connection, document); }
EXPORT int32_t gohub_send_received_document(void *connection, void *document, const char *docId) { return ((int32_t(*)(void *, void *, const char *))slot(25))(connection, document, docId); }
EXPORT int32_t gohub_save_document(void *document, const char *path, int32_t codePage) { return ((int32_t(*)(void *, const char *, int32_t))slot(26))(document, path, codePage); }
EXPORT int32_t gohub_save_document_data(void *document, const char *path, int32_t codePage, int32_t epdVersion) { return ((int32_t(*)(void *, const char *, int32_t, int32_t))slot(27))(document, path, codePage, epdVersion); }
EXPORT int32_t gohub_close_document(void *document) { return ((int32_t(*)(void *))slot(28))(document); }
EXPORT int32_t gohub_reclaim_document(void *connection, const char *docId) { return ((int32_t(*)(void *, const char *))slot(29))(connection, docId); }
EXPORT int32_t gohub_delete_document(void *connection, const char *docId) { return ((int32_t(*)(void *, const char *))slot(30))(connection, docId); }
EXPORT int32_t gohub_document_status(void *document) { return ((int32_t(*)(void *))slot(31))(document); }
EXPORT int32_t gohub_document_get_otpr(void *document, const char *path) { return ((int32_t(*)(void *, const char *))slot(32))(document, path); }
EXPORT void *gohub_document_get_otpr_string(void *document) { return ((void *(*)(void *))slot(33))(document); }
EXPORT void *gohub_document_get_otpr_string_w(void *document) { return ((void *(*)(void *))slot(34))(document); }
EXPORT void *gohub_query_dispatch_info(void *connection, const char *start_esr, const char *end_esr) { return ((void *(*)(void *, const char *, const char *))slot(35))(connection, start_esr, end_esr); }
EXPORT int32_t gohub_document_info_count(void *document) { return ((int32_t(*)(void *))slot(36))(document); }
EXPORT void *gohub_document_info_description(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(37))(document, index); }
EXPORT void *gohub_document_info_is_empty(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(38))(document, index); }
EXPORT void *gohub_document_info_wag_owner(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(39))(document, index); }
EXPORT void *gohub_document_info_date(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(40))(document, index); }
EXPORT void *gohub_document_info_number(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(41))(document, index); }
EXPORT void *gohub_document_info_type(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(42))(document, index); }
EXPORT void *gohub_query_pstd_info(void *connection, const char *work_kind, const char *start_esr, const char *end_esr) { return ((void *(*)(void *, const char *, const char *, const char *))slot(43))(connection, work_kind, start_esr, end_esr); }
EXPORT int32_t gohub_pstd_info_count(void *document) { return ((int32_t(*)(void *))slot(44))(document); }
EXPORT void *gohub_pstd_info_arrivaldate(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(45))(document, index); }
EXPORT void *gohub_pstd_info_departuredate(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(46))(document, index); }
EXPORT void *gohub_pstd_info_reqdate(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(47))(document, index); }
EXPORT void *gohub_pstd_info_number(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(48))(document, index); }
EXPORT int32_t gohub_query_and_save_document_printable_form(void *connection, const char *documentId, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(49))(connection, documentId, path); }
EXPORT int32_t gohub_query_and_save_fdu92_printable_form(void *connection, const char *fdu92Id, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(50))(connection, fdu92Id, path); }
EXPORT int32_t gohub_query_and_save_gu46_printable_form(void *connection, const char *gu46Id, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(51))(connection, gu46Id, path); }
EXPORT int32_t gohub_query_and_save_gu45_printable_form(void *connection, const char *gu45Id, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(52))(connection, gu45Id, path); }
EXPORT int32_t gohub_query_and_save_document_archive(void *connection, const char *documentId, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(53))(connection, documentId, path); }
EXPORT int32_t gohub_clear_all_filters(void *connection) { return ((int32_t(*)(void *))slot(54))(connection); }
EXPORT int32_t gohub_set_filter_by_document_status(void *connection, int32_t documentStatusCode) { return ((int32_t(*)(void *, int32_t))slot(55))(connection, documentStatusCode); }
EXPORT int32_t gohub_set_filter_by_document_number(void *connection, const char *documentNumber) { return ((int32_t(*)(void *, const char *))slot(56))(connection, documentNumber); }
EXPORT int32_t gohub_set_filter_by_wagon_number(void *connection, const char *wagonNumber) { return ((int32_t(*)(void *, const char *))slot(57))(connection, wagonNumber); }
EXPORT int32_t gohub_set_filter_by_departure_client(void *connection, const char *clientCode) { return ((int32_t(*)(void *, const char *))slot(58))(connection, clientCode); }
EXPORT int32_t gohub_set_filter_by_departure_payer(void *connection, const char *payerCode) { return ((int32_t(*)(void *, const char *))slot(59))(connection, payerCode); }
EXPORT int32_t gohub_set_filter_by_departure_station(void *connection, const char *stationCode) { return ((int32_t(*)(void *, const char *))slot(60))(connection, stationCode); }
EXPORT int32_t gohub_set_filter_by_arrival_client(void *connection, const char *clientCode) { return ((int32_t(*)(void *, const char *))slot(61))(connection, clientCode); }
EXPORT int32_t gohub_set_filter_by_arrival_payer(void *connection, const char *payerCode) { return ((int32_t(*)(void *, const char *))slot(62))(connection, payerCode); }
EXPORT int32_t gohub_set_filter_by_arrival_station(void *connection, const char *stationCode) { return ((int32_t(*)(void *, const char *))slot(63))(connection, stationCode); }
EXPORT int32_t gohub_get_filter_by_document_status(void *connection) { return ((int32_t(*)(void *))slot(64))(connection); }
EXPORT void *gohub_get_filter_by_document_number(void *connection) { return ((void *(*)(void *))slot(65))(connection); }
EXPORT void *gohub_get_filter_by_wagon_number(void *connection) { return ((void *(*)(void *))slot(66))(connection); }
EXPORT void *gohub_get_filter_by_departure_client(void *connection) { return ((void *(*)(void *))slot(67))(connection); }
EXPORT void *gohub_get_filter_by_departure_payer(void *connection) { return ((void *(*)(void *))slot(68))(connection); }
EXPORT void *gohub_get_filter_by_departure_station(void *connection) { return ((void *(*)(void *))slot(69))(connection); }
EXPORT void *gohub_get_filter_by_arrival_client(void *connection) { return ((void *(*)(void *))slot(70))(connection); }
EXPORT void *gohub_get_filter_by_arrival_payer(void *connection) { return ((void *(*)(void *))slot(71))(connection); }
EXPORT void *gohub_get_filter_by_arrival_station(void *connection) { return ((void *(*)(void *))slot(72))(connection); }
EXPORT void *gohub_load_attachment(const char *typeCode, const char *name, const char *regNumber, const char *regDate, const char *validFrom, const char *validTo, const char *path) { return ((void *(*)(const char *, const char *, const char *, const char *, const char *, const char *, const char *))slot(73))(typeCode, name, regNumber, regDate, validFrom, validTo, path); }
EXPORT void *gohub_load_smgs_attachment(const char *smgsTypeCode, const char *name, const char *regNumber, const char *regDate, const char *validFrom, const char *validTo, const char *path) { return ((void *(*)(const char *, const char *, const char *, const char *, const char *, const char *, const char *))slot(74))(smgsTypeCode, name, regNumber, regDate, validFrom, validTo, path); }
EXPORT void *gohub_load_attachment_with_user_data(const char *typeCode, const char *name, const char *regNumber, const char *regDate, const char *validFrom, const char *validTo, const char *path, const char *pathUserData) { return ((void *(*)(const char *, const char *, const char *, const char *, const char *, const char *, const char *, const char *))slot(75))(typeCode, name, regNumber, regDate, validFrom, validTo, path, pathUserData); }
EXPORT void *gohub_load_smgs_attachment_with_user_data(const char *smgsTypeCode, const char *name, const char *regNumber, const char *regDate, const char *validFrom, const char *validTo, const char *path, const char *pathUserData) { return ((void *(*)(const char *, const char *, const char *, const char *, const char *, const char *, const char *, const char *))slot(76))(smgsTypeCode, name, regNumber, regDate, validFrom, validTo, path, pathUserData); }
EXPORT int32_t gohub_send_attachment(void *connection, void *attachment) { return ((int32_t(*)(void *, void *))slot(77))(connection, attachment); }
EXPORT void *gohub_query_attachment(void *connection, const char *attachmentId) { return ((void *(*)(void *, const char *))slot(78))(connection, attachmentId); }
EXPORT void *gohub_query_attachment_with_user_data(void *connection, const char *attachmentId) { return ((void *(*)(void *, const char *))slot(79))(connection, attachmentId); }
EXPORT int32_t gohub_save_attachment(void *attachment, const char *path) { return ((int32_t(*)(void *, const char *))slot(80))(attachment, path); }
EXPORT int32_t gohub_save_attachment_with_user_data(void *attachment, const char *path) { return ((int32_t(*)(void *, const char *))slot(81))(attachment, path); }
EXPORT int32_t gohub_delete_attachment(void *connection, const char *attachmentId) { return ((int32_t(*)(void *, const char *))slot(82))(connection, attachmentId); }
EXPORT int32_t gohub_close_attachment(void *attachment) { return ((int32_t(*)(void *))slot(83))(attachment); }
EXPORT void *gohub_attachment_id(void *attachment) { return ((void *(*)(void *))slot(84))(attachment); }
EXPORT void *gohub_attachment_description(void *attachment) { return ((void *(*)(void *))slot(85))(attachment); }
EXPORT void *gohub_attachment_type_code(void *attachment) { return ((void *(*)(void *))slot(86))(attachment); }
EXPORT void *gohub_attachment_name(void *attachment) { return ((void *(*)(void *))slot(87))(attachment); }
EXPORT void *gohub_attachment_reg_number(void *attachment) { return ((void *(*)(void *))slot(88))(attachment); }
EXPORT void *gohub_attachment_reg_date(void *attachment) { return ((void *(*)(void *))slot(89))(attachment); }
EXPORT void *gohub_attachment_valid_from(void *attachment) { return ((void *(*)(void *))slot(90))(attachment); }
EXPORT void *gohub_attachment_valid_to(void *attachment) { return ((void *(*)(void *))slot(91))(attachment); }
EXPORT int32_t gohub_attachment_count(void *document) { return ((int32_t(*)(void *))slot(92))(document); }
EXPORT void *gohub_attachment_id_by_index(void *document, int32_t attachmentIndex) { return ((void *(*)(void *, int32_t))slot(93))(document, attachmentIndex); }
EXPORT void *gohub_load_edata(uint32_t attachmentSmgsTypeCode, const char *xmlPath, const char *name, const char *regNumber, const char *regDate, const char *validFrom, const char *validTo, const char *pdfPath) { return ((void *(*)(uint32_t, const char *, const char *, const char *, const char *, const char *, const char *, const char *))slot(94))(attachmentSmgsTypeCode, xmlPath, name, regNumber, regDate, validFrom, validTo, pdfPath); }
EXPORT void *gohub_load_edata_simple(uint32_t attachmentSmgsTypeCode, const char *xmlPath) { return ((void *(*)(uint32_t, const char *))slot(95))(attachmentSmgsTypeCode, xmlPath); }
EXPORT void *gohub_query_next_edata(void *connection, uint64_t lastRevision) { return ((void *(*)(void *, uint64_t))slot(96))(connection, lastRevision); }
EXPORT int32_t gohub_send_edata(void *connection, void *eData) { return ((int32_t(*)(void *, void *))slot(97))(connection, eData); }
EXPORT int32_t gohub_update_edata(void *connection, void *eData) { return ((int32_t(*)(void *, void *))slot(98))(connection, eData); }
EXPORT void *gohub_query_edata(void *connection, const char *eDataId) { return ((void *(*)(void *, const char *))slot(99))(connection, eDataId); }
EXPORT void *gohub_query_edata_for_attachment(void *connection, const char *attachmentId) { return ((void *(*)(void *, const char *))slot(100))(connection, attachmentId); }
EXPORT int32_t gohub_save_edata(void *eData, const char *path) { return ((int32_t(*)(void *, const char *))slot(101))(eData, path); }
EXPORT int32_t gohub_edata_load_data(void *eData, const char *path) { return ((int32_t(*)(void *, const char *))slot(102))(eData, path); }
EXPORT int32_t gohub_close_edata(void *eData) { return ((int32_t(*)(void *))slot(103))(eData); }
EXPORT void *gohub_edata_id(void *eData) { return ((void *(*)(void *))slot(104))(eData); }
EXPORT uint64_t gohub_edata_revision(void *eData) { return ((uint64_t(*)(void *))slot(105))(eData); }
EXPORT void *gohub_edata_revision_date(void *eData) { return ((void *(*)(void *))slot(106))(eData); }
EXPORT uint32_t gohub_edata_doc_type(void *eData) { return ((uint32_t(*)(void *))slot(107))(eData); }
EXPORT int32_t gohub_edata_status(void *eData) { return ((int32_t(*)(void *))slot(108))(eData); }
EXPORT void *gohub_edata_version(void *eData) { return ((void *(*)(void *))slot(109))(eData); }
EXPORT void *gohub_edata_attachment_id(void *eData) { return ((void *(*)(void *))slot(110))(eData); }
EXPORT void *gohub_query_pi_package(void *connection, const char *piPackageId) { return ((void *(*)(void *, const char *))slot(111))(connection, piPackageId); }
EXPORT void *gohub_query_next_pi_package(void *connection, uint64_t lastRevision) { return ((void *(*)(void *, uint64_t))slot(112))(connection, lastRevision); }
EXPORT int32_t gohub_save_pi_package(void *piPackage, const char *path) { return ((int32_t(*)(void *, const char *))slot(113))(piPackage, path); }
EXPORT int32_t gohub_close_pi_package(void *piPackage) { return ((int32_t(*)(void *))slot(114))(piPackage); }
EXPORT void *gohub_pi_package_id(void *piPackage) { return ((void *(*)(void *))slot(115))(piPackage); }
EXPORT uint64_t gohub_pi_package_revision(void *piPackage) { return ((uint64_t(*)(void *))slot(116))(piPackage); }
EXPORT void *gohub_pi_package_revision_date(void *piPackage) { return ((void *(*)(void *))slot(117))(piPackage); }
EXPORT void *gohub_pi_package_consignment_id(void *piPackage) { return ((void *(*)(void *))slot(118))(piPackage); }
EXPORT int32_t gohub_pi_package_status(void *piPackage) { return ((int32_t(*)(void *))slot(119))(piPackage); }
EXPORT int32_t gohub_pi_package_pipacktoed_count(void *piPackage) { return ((int32_t(*)(void *))slot(120))(piPackage); }
EXPORT void *gohub_pi_package_pipacktoed(void *piPackage, int32_t index) { return ((void *(*)(void *, int32_t))slot(121))(piPackage, index); }
EXPORT void *gohub_pipacktoed_id(void *piPackageToEData) { return ((void *(*)(void *))slot(122))(piPackageToEData); }
EXPORT void *gohub_pipacktoed_edata_id(void *piPackageToEData) { return ((void *(*)(void *))slot(123))(piPackageToEData); }
EXPORT void *gohub_pipacktoed_pi_package_id(void *piPackageToEData) { return ((void *(*)(void *))slot(124))(piPackageToEData); }
EXPORT void *gohub_pipacktoed_note(void *piPackageToEData) { return ((void *(*)(void *))slot(125))(piPackageToEData); }
EXPORT int32_t gohub_pipacktoed_status(void *piPackageToEData) { return ((int32_t(*)(void *))slot(126))(piPackageToEData); }
EXPORT void *gohub_pipacktoed_edata_version(void *piPackageToEData) { return ((void *(*)(void *))slot(127))(piPackageToEData); }
EXPORT void *gohub_add_edata_to_pi_package(void *connection, void *eData, const char *piPackageId) { return ((void *(*)(void *, void *, const char *))slot(128))(connection, eData, piPackageId); }
EXPORT int32_t gohub_document_has_signature(void *document) { return ((int32_t(*)(void *))slot(129))(document); }
EXPORT int32_t gohub_document_check_signature(void *document) { return ((int32_t(*)(void *))slot(130))(document); }
EXPORT void *gohub_document_signer_name(void *document) { return ((void *(*)(void *))slot(131))(document); }
EXPORT void *gohub_document_signer_info(void *document) { return ((void *(*)(void *))slot(132))(document); }
EXPORT void *gohub_document_sign_time(void *document) { return ((void *(*)(void *))slot(133))(document); }
EXPORT int32_t gohub_document_signature_count(void *document) { return ((int32_t(*)(void *))slot(134))(document); }
EXPORT void *gohub_document_signer_info_by_index(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(135))(document, index); }
EXPORT void *gohub_document_sign_time_by_index(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(136))(document, index); }
EXPORT void *gohub_document_signer_name_by_index(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(137))(document, index); }
EXPORT int32_t gohub_document_sign_status_by_index(void *document, int32_t index) { return ((int32_t(*)(void *, int32_t))slot(138))(document, index); }
EXPORT void *gohub_document_sign_error_by_index(void *document, int32_t index) { return ((void *(*)(void *, int32_t))slot(139))(document, index); }
EXPORT int32_t gohub_fdu92_has_signature(void *fdu92) { return ((int32_t(*)(void *))slot(140))(fdu92); }
EXPORT int32_t gohub_fdu92_check_signature(void *fdu92) { return ((int32_t(*)(void *))slot(141))(fdu92); }
EXPORT void *gohub_fdu92_signer_name(void *fdu92) { return ((void *(*)(void *))slot(142))(fdu92); }
EXPORT void *gohub_fdu92_signer_info(void *fdu92) { return ((void *(*)(void *))slot(143))(fdu92); }
EXPORT void *gohub_fdu92_sign_time(void *fdu92) { return ((void *(*)(void *))slot(144))(fdu92); }
EXPORT int32_t gohub_gu46_has_signature(void *gu46) { return ((int32_t(*)(void *))slot(145))(gu46); }
EXPORT int32_t gohub_gu46_check_signature(void *gu46) { return ((int32_t(*)(void *))slot(146))(gu46); }
EXPORT void *gohub_gu46_signer_name(void *gu46) { return ((void *(*)(void *))slot(147))(gu46); }
EXPORT void *gohub_gu46_signer_info(void *gu46) { return ((void *(*)(void *))slot(148))(gu46); }
EXPORT void *gohub_gu46_sign_time(void *gu46) { return ((void *(*)(void *))slot(149))(gu46); }
EXPORT int32_t gohub_gu45_has_signature(void *gu45) { return ((int32_t(*)(void *))slot(150))(gu45); }
EXPORT int32_t gohub_gu45_check_signature(void *gu45) { return ((int32_t(*)(void *))slot(151))(gu45); }
EXPORT void *gohub_gu45_signer_name(void *gu45) { return ((void *(*)(void *))slot(152))(gu45); }
EXPORT void *gohub_gu45_signer_info(void *gu45) { return ((void *(*)(void *))slot(153))(gu45); }
EXPORT void *gohub_gu45_sign_time(void *gu45) { return ((void *(*)(void *))slot(154))(gu45); }
EXPORT int32_t gohub_open_private_key(void *connection, const char *passwordToKey) { return ((int32_t(*)(void *, const char *))slot(155))(connection, passwordToKey); }
EXPORT int32_t gohub_open_private_key_from_path(void *connection, const char *passwordToKey, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(156))(connection, passwordToKey, path); }
EXPORT void *gohub_private_key_owner_name(void *connection) { return ((void *(*)(void *))slot(157))(connection); }
EXPORT void *gohub_private_key_owner_info(void *connection) { return ((void *(*)(void *))slot(158))(connection); }
EXPORT int32_t gohub_sign_document(void *connection, void *document) { return ((int32_t(*)(void *, void *))slot(159))(connection, document); }
EXPORT int32_t gohub_sign_fdu92(void *connection, void *document) { return ((int32_t(*)(void *, void *))slot(160))(connection, document); }
EXPORT int32_t gohub_sign_gu46(void *connection, void *document) { return ((int32_t(*)(void *, void *))slot(161))(connection, document); }
EXPORT int32_t gohub_close_private_key(void *connection) { return ((int32_t(*)(void *))slot(162))(connection); }
EXPORT int32_t gohub_sign_gu27(void *connection, void *gu27) { return ((int32_t(*)(void *, void *))slot(163))(connection, gu27); }
EXPORT int32_t gohub_delete_old_certs_csk_uz(void *connection, const char *passwordToKey) { return ((int32_t(*)(void *, const char *))slot(164))(connection, passwordToKey); }
EXPORT void *gohub_keys_list(void *connection) { return ((void *(*)(void *))slot(165))(connection); }
EXPORT int32_t gohub_open_private_key_by_index(void *connection, const char *password, int32_t MediaIndex, int32_t DeviceIndex) { return ((int32_t(*)(void *, const char *, int32_t, int32_t))slot(166))(connection, password, MediaIndex, DeviceIndex); }
EXPORT int32_t gohub_mount_file_key(const char *keyId, const char *path) { return ((int32_t(*)(const char *, const char *))slot(167))(keyId, path); }
EXPORT int32_t gohub_unmount_file_key(const char *keyId) { return ((int32_t(*)(const char *))slot(168))(keyId); }
EXPORT int32_t gohub_query_mounted_file_keys(void) { return ((int32_t(*)(void))slot(169))(); }
EXPORT void *gohub_mounted_file_key_id(int32_t index) { return ((void *(*)(int32_t))slot(170))(index); }
EXPORT void *gohub_mounted_file_key_dir(int32_t index) { return ((void *(*)(int32_t))slot(171))(index); }
EXPORT int32_t gohub_last_error_code(void) { return ((int32_t(*)(void))slot(172))(); }
EXPORT void *gohub_last_error_title(void) { return ((void *(*)(void))slot(173))(); }
EXPORT void *gohub_last_error_text(void) { return ((void *(*)(void))slot(174))(); }
EXPORT void *gohub_document_warning(void *document) { return ((void *(*)(void *))slot(175))(document); }
EXPORT void *gohub_document_warning_w(void *document) { return ((void *(*)(void *))slot(176))(document); }
EXPORT void *gohub_query_eTechPdSaldo(void *connection) { return ((void *(*)(void *))slot(177))(connection); }
EXPORT int32_t gohub_saldo_count(void *connection) { return ((int32_t(*)(void *))slot(178))(connection); }
EXPORT void *gohub_eTechPdSaldo_PayerCode(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(179))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_RwCode(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(180))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_RwName(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(181))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_AgreeId(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(182))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_Saldo_UAH(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(183))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_Saldo_USD(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(184))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_Saldo(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(185))(eTechPdSaldo, index); }
EXPORT void *gohub_eTechPdSaldo_SaldoDateTime(void *eTechPdSaldo, int32_t index) { return ((void *(*)(void *, int32_t))slot(186))(eTechPdSaldo, index); }
EXPORT void *gohub_query_fdu92(void *connection, const char *fdu92Id) { return ((void *(*)(void *, const char *))slot(187))(connection, fdu92Id); }
EXPORT void *gohub_query_next_fdu92(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(188))(connection, lastRevision); }
EXPORT int32_t gohub_send_fdu92(void *connection, void *fdu92) { return ((int32_t(*)(void *, void *))slot(189))(connection, fdu92); }
EXPORT int32_t gohub_reject_fdu92(void *connection, const char *fdu92Id) { return ((int32_t(*)(void *, const char *))slot(190))(connection, fdu92Id); }
EXPORT void *gohub_fdu92_id(void *fdu92) { return ((void *(*)(void *))slot(191))(fdu92); }
EXPORT int32_t gohub_fdu92_revision(void *fdu92) { return ((int32_t(*)(void *))slot(192))(fdu92); }
EXPORT int32_t gohub_fdu92_status(void *document) { return ((int32_t(*)(void *))slot(193))(document); }
EXPORT void *gohub_fdu92_text(void *fdu92) { return ((void *(*)(void *))slot(194))(fdu92); }
EXPORT int32_t gohub_fdu92_size(void *fdu92) { return ((int32_t(*)(void *))slot(195))(fdu92); }
EXPORT int32_t gohub_save_fdu92(void *fdu92, const char *path, int32_t codePage) { return ((int32_t(*)(void *, const char *, int32_t))slot(196))(fdu92, path, codePage); }
EXPORT void *gohub_load_fdu92(const char *id, const char *path) { return ((void *(*)(const char *, const char *))slot(197))(id, path); }
EXPORT int32_t gohub_close_fdu92(void *document) { return ((int32_t(*)(void *))slot(198))(document); }
EXPORT void *gohub_query_fdu92_by_number(void *connection, const char *registration_esr, const char *registration_num) { return ((void *(*)(void *, const char *, const char *))slot(199))(connection, registration_esr, registration_num); }
EXPORT void *gohub_query_gu46(void *connection, const char *gu46Id) { return ((void *(*)(void *, const char *))slot(200))(connection, gu46Id); }
EXPORT void *gohub_query_next_gu46(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(201))(connection, lastRevision); }
EXPORT int32_t gohub_send_gu46(void *connection, void *gu46) { return ((int32_t(*)(void *, void *))slot(202))(connection, gu46); }
EXPORT int32_t gohub_reject_gu46(void *connection, const char *gu46Id) { return ((int32_t(*)(void *, const char *))slot(203))(connection, gu46Id); }
EXPORT void *gohub_gu46_id(void *gu46) { return ((void *(*)(void *))slot(204))(gu46); }
EXPORT int32_t gohub_gu46_revision(void *gu46) { return ((int32_t(*)(void *))slot(205))(gu46); }
EXPORT int32_t gohub_gu46_status(void *document) { return ((int32_t(*)(void *))slot(206))(document); }
EXPORT void *gohub_gu46_text(void *gu46) { return ((void *(*)(void *))slot(207))(gu46); }
EXPORT int32_t gohub_gu46_size(void *gu46) { return ((int32_t(*)(void *))slot(208))(gu46); }
EXPORT int32_t gohub_save_gu46(void *gu46, const char *path, int32_t codePage) { return ((int32_t(*)(void *, const char *, int32_t))slot(209))(gu46, path, codePage); }
EXPORT void *gohub_load_gu46(const char *id, const char *path) { return ((void *(*)(const char *, const char *))slot(210))(id, path); }
EXPORT int32_t gohub_close_gu46(void *document) { return ((int32_t(*)(void *))slot(211))(document); }
EXPORT void *gohub_query_gu46_by_number(void *connection, const char *registration_esr, const char *registration_num) { return ((void *(*)(void *, const char *, const char *))slot(212))(connection, registration_esr, registration_num); }
EXPORT void *gohub_query_gu45(void *connection, const char *gu45Id) { return ((void *(*)(void *, const char *))slot(213))(connection, gu45Id); }
EXPORT void *gohub_query_next_gu45(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(214))(connection, lastRevision); }
EXPORT void *gohub_gu45_id(void *gu45) { return ((void *(*)(void *))slot(215))(gu45); }
EXPORT int32_t gohub_gu45_revision(void *gu45) { return ((int32_t(*)(void *))slot(216))(gu45); }
EXPORT int32_t gohub_gu45_status(void *document) { return ((int32_t(*)(void *))slot(217))(document); }
EXPORT void *gohub_gu45_text(void *gu45) { return ((void *(*)(void *))slot(218))(gu45); }
EXPORT int32_t gohub_gu45_size(void *gu45) { return ((int32_t(*)(void *))slot(219))(gu45); }
EXPORT int32_t gohub_save_gu45(void *gu45, const char *path, int32_t codePage) { return ((int32_t(*)(void *, const char *, int32_t))slot(220))(gu45, path, codePage); }
EXPORT int32_t gohub_close_gu45(void *document) { return ((int32_t(*)(void *))slot(221))(document); }
EXPORT void *gohub_query_gu45_by_number(void *connection, const char *registration_esr, const char *registration_num, const char *registration_date) { return ((void *(*)(void *, const char *, const char *, const char *))slot(222))(connection, registration_esr, registration_num, registration_date); }
EXPORT void *gohub_load_gu27(const char *path) { return ((void *(*)(const char *))slot(223))(path); }
EXPORT void *gohub_create_gu27(const char *content, int32_t size) { return ((void *(*)(const char *, int32_t))slot(224))(content, size); }
EXPORT void *gohub_query_gu27(void *connection, const char *gu27Id) { return ((void *(*)(void *, const char *))slot(225))(connection, gu27Id); }
EXPORT void *gohub_query_next_gu27(void *connection, int32_t lastRevision) { return ((void *(*)(void *, int32_t))slot(226))(connection, lastRevision); }
EXPORT void *gohub_gu27_id(void *gu27) { return ((void *(*)(void *))slot(227))(gu27); }
EXPORT int32_t gohub_gu27_revision(void *gu27) { return ((int32_t(*)(void *))slot(228))(gu27); }
EXPORT void *gohub_gu27_text(void *gu27) { return ((void *(*)(void *))slot(229))(gu27); }
EXPORT void *gohub_gu27_data_text(void *gu27, int32_t gu27Version) { return ((void *(*)(void *, int32_t))slot(230))(gu27, gu27Version); }
EXPORT int32_t gohub_gu27_size(void *gu27) { return ((int32_t(*)(void *))slot(231))(gu27); }
EXPORT int32_t gohub_send_gu27(void *connection, void *gu27) { return ((int32_t(*)(void *, void *))slot(232))(connection, gu27); }
EXPORT int32_t gohub_send_received_gu27(void *connection, void *gu27, const char *gu27Id) { return ((int32_t(*)(void *, void *, const char *))slot(233))(connection, gu27, gu27Id); }
EXPORT int32_t gohub_save_gu27(void *gu27, const char *path, int32_t codePage) { return ((int32_t(*)(void *, const char *, int32_t))slot(234))(gu27, path, codePage); }
EXPORT int32_t gohub_save_gu27_data(void *gu27, const char *path, int32_t codePage, int32_t gu27Version) { return ((int32_t(*)(void *, const char *, int32_t, int32_t))slot(235))(gu27, path, codePage, gu27Version); }
EXPORT int32_t gohub_close_gu27(void *gu27) { return ((int32_t(*)(void *))slot(236))(gu27); }
EXPORT int32_t gohub_reclaim_gu27(void *connection, const char *gu27Id) { return ((int32_t(*)(void *, const char *))slot(237))(connection, gu27Id); }
EXPORT int32_t gohub_delete_gu27(void *connection, const char *gu27Id) { return ((int32_t(*)(void *, const char *))slot(238))(connection, gu27Id); }
EXPORT int32_t gohub_gu27_status(void *gu27) { return ((int32_t(*)(void *))slot(239))(gu27); }
EXPORT void *gohub_get_mp_months(void *connection, int32_t codePage) { return ((void *(*)(void *, int32_t))slot(240))(connection, codePage); }
EXPORT int32_t gohub_query_and_save_orders_for_month(void *connection, const char *month, const char *path) { return ((int32_t(*)(void *, const char *, const char *))slot(241))(connection, month, path); }
EXPORT int32_t gohub_query_and_save_orders_for_month_with_relogin(void *connection, const char *month, const char *login, const char *password, const char *path) { return ((int32_t(*)(void *, const char *, const char *, const char *, const char *))slot(242))(connection, month, login, password, path); }
EXPORT void *gohub_query_inform_services_document(void *connection, uint64_t documentId) { return ((void *(*)(void *, uint64_t))slot(243))(connection, documentId); }
EXPORT void *gohub_query_next_inform_services_document(void *connection, uint64_t lastRevision) { return ((void *(*)(void *, uint64_t))slot(244))(connection, lastRevision); }
EXPORT int32_t gohub_save_inform_services_document(void *document, const char *path) { return ((int32_t(*)(void *, const char *))slot(245))(document, path); }
EXPORT int32_t gohub_saveXml_inform_services_document(void *document, const char *path) { return ((int32_t(*)(void *, const char *))slot(246))(document, path); }
EXPORT int32_t gohub_close_inform_services_document(void *document) { return ((int32_t(*)(void *))slot(247))(document); }
EXPORT uint64_t gohub_inform_services_document_id(void *document) { return ((uint64_t(*)(void *))slot(248))(document); }
EXPORT uint64_t gohub_inform_services_document_revision(void *document) { return ((uint64_t(*)(void *))slot(249))(document); }
EXPORT void *gohub_inform_services_document_filename(void *document) { return ((void *(*)(void *))slot(250))(document); }
EXPORT void *gohub_inform_services_document_comment(void *document) { return ((void *(*)(void *))slot(251))(document); }
EXPORT void *gohub_inform_services_document_created_date(void *document) { return ((void *(*)(void *))slot(252))(document); }
EXPORT void *gohub_inform_services_document_doc_date(void *document) { return ((void *(*)(void *))slot(253))(document); }
EXPORT int32_t gohub_inform_services_document_doc_is_empty(void *document) { return ((int32_t(*)(void *))slot(254))(document); }
EXPORT void *gohub_query_wagon_tech_info(void *connection, const char *wagonNum) { return ((void *(*)(void *, const char *))slot(255))(connection, wagonNum); }
EXPORT void *gohub_wagon_num(void *wagon) { return ((void *(*)(void *))slot(256))(wagon); }
EXPORT void *gohub_wagon_adm_owner_name(void *wagon) { return ((void *(*)(void *))slot(257))(wagon); }
EXPORT void *gohub_wagon_owner(void *wagon) { return ((void *(*)(void *))slot(258))(wagon); }
EXPORT void *gohub_wagon_adm_renter_name(void *wagon) { return ((void *(*)(void *))slot(259))(wagon); }
EXPORT void *gohub_wagon_renter(void *wagon) { return ((void *(*)(void *))slot(260))(wagon); }
EXPORT void *gohub_wagon_operator(void *wagon) { return ((void *(*)(void *))slot(261))(wagon); }
EXPORT void *gohub_wagon_tare(void *wagon) { return ((void *(*)(void *))slot(262))(wagon); }
EXPORT void *gohub_wagon_capacity(void *wagon) { return ((void *(*)(void *))slot(263))(wagon); }
EXPORT void *gohub_wagon_resource_before_repair(void *wagon) { return ((void *(*)(void *))slot(264))(wagon); }
EXPORT void *gohub_wagon_plan_repair_date_text(void *wagon) { return ((void *(*)(void *))slot(265))(wagon); }
EXPORT void *gohub_wagon_long_base_text(void *wagon) { return ((void *(*)(void *))slot(266))(wagon); }
EXPORT void *gohub_wagon_rtp_ban(void *wagon) { return ((void *(*)(void *))slot(267))(wagon); }
EXPORT int32_t gohub_wagon_close_route_count(void *wagon) { return ((int32_t(*)(void *))slot(268))(wagon); }
EXPORT void *gohub_wagon_close_route(void *wagon, int32_t index) { return ((void *(*)(void *, int32_t))slot(269))(wagon, index); }
EXPORT int32_t gohub_wagon_new_build_count(void *wagon) { return ((int32_t(*)(void *))slot(270))(wagon); }
EXPORT void *gohub_wagon_new_build(void *wagon, int32_t index) { return ((void *(*)(void *, int32_t))slot(271))(wagon, index); }
EXPORT int32_t gohub_wagon_exit_ban_count(void *wagon) { return ((int32_t(*)(void *))slot(272))(wagon); }
EXPORT void *gohub_wagon_exit_ban(void *wagon, int32_t index) { return ((void *(*)(void *, int32_t))slot(273))(wagon, index); }
EXPORT int32_t gohub_wagon_other_ban_note_count(void *wagon) { return ((int32_t(*)(void *))slot(274))(wagon); }
EXPORT void *gohub_wagon_other_ban_note(void *wagon, int32_t index) { return ((void *(*)(void *, int32_t))slot(275))(wagon, index); }
EXPORT void *gohub_specialcondition_code(void *specialCond) { return ((void *(*)(void *))slot(276))(specialCond); }
EXPORT void *gohub_specialcondition_name(void *specialCond) { return ((void *(*)(void *))slot(277))(specialCond); }
EXPORT void *gohub_specialcondition_mnemocode(void *specialCond) { return ((void *(*)(void *))slot(278))(specialCond); }
EXPORT void *gohub_query_eOrderLoadNumber(void *connection, const char *departureId, const char *arrivedId, const char *planLoadDate) { return ((void *(*)(void *, const char *, const char *, const char *))slot(279))(connection, departureId, arrivedId, planLoadDate); }
EXPORT int32_t gohub_eOrderLoadNumber_count(void *connection) { return ((int32_t(*)(void *))slot(280))(connection); }
EXPORT void *gohub_eOrderLoadNumber_EONumber(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(281))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_Number(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(282))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonCount(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(283))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonCountApproved(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(284))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_ConditionType(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(285))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_ConditionText(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(286))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_KRSCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(287))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_KRSName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(288))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonOwnerCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(289))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonOwnerName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(290))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_CargoEtsngCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(291))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_CargoEtsngName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(292))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonCountAvailable(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(293))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_DoubleOper(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(294))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_ShuttleTrain(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(295))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_Date(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(296))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_SenderCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(297))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_SenderName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(298))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_RecipientCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(299))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_RecipientName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(300))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_PayerCode(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(301))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_PayerName(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(302))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_WagonProperty(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(303))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_EOrderId(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(304))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_EOrderIdMessplane(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(305))(eOrderLoadNumber, index); }
EXPORT void *gohub_eOrderLoadNumber_EOrderLoadId(void *eOrderLoadNumber, int32_t index) { return ((void *(*)(void *, int32_t))slot(306))(eOrderLoadNumber, index); }
