/*
 * Builds the fixed catalogue of add-ons that the registration window offers. Each entry pairs a
 * label with the option key that records its registration. Entries that need a schema change carry
 * a DbUpdate delegate that returns success as a bool, and entries for single customers are flagged
 * with IsCustom.
 */
using System.Collections.Generic;
using System.Windows;

namespace TorreVex
{
	public partial class AddonRegisterWindow : Window
	{
		/// <summary>
		/// 등록할 수 있는 추가기능: 프로그램이 읽는 기능 키(GVar.ConfigDB.Addon*)와 이 창의 DB 구조변경(DbUpdate_*)이 정하는 기능.
		/// 기능 키(options.optname)에 등록번호가 저장되어 있으면 등록된 것이다. 등록하면 그 기능의 DB 구조변경(DbUpdate)을 실행한다.
		/// 등록번호(RegNum)는 판매처가 발급하는 번호로 이 프로그램에는 없다: 비어 있으므로 이 창으로는 등록되지 않는다.
		/// 고객사별 기능(IsCustom)은 목록에 나오지 않는다.
		/// </summary>
		private List<AddonItem> GetAddonItems()
		{
			// Entries without DbUpdate register with no schema step. The card-log entry chains
			// five steps with &&, so the first step that returns false stops the rest and the
			// whole update reports false.
			List<AddonItem> items = new List<AddonItem>
			{
				// 프로그램이 기능 키를 읽는 기능
				new AddonItem { Text = "박스 관리", KeyName = "AddonBoxManage2" },
				new AddonItem { Text = "박스 단가", KeyName = "AddonBoxPrice", DbUpdate = DbUpdate_BoxPrice },
				new AddonItem { Text = "포인트 관리", KeyName = "AddonPointManage", DbUpdate = DbUpdate_PointIndex },
				new AddonItem { Text = "세트 상품", KeyName = "AddonProductSet" },
				new AddonItem { Text = "프로젝트 관리", KeyName = "AddonProjectManage" },
				new AddonItem { Text = "시리얼 관리", KeyName = "AddonSerialManager", DbUpdate = DbUpdate_Serial },
				new AddonItem { Text = "창고 렉 관리(WMS)", KeyName = "AddonWms", DbUpdate = DbUpdate_WMS },
				new AddonItem { Text = "홈택스 연동", KeyName = "AddonHomeTax" },
				new AddonItem { Text = "CMS 연동", KeyName = "AddonCMSLink" },
				new AddonItem { Text = "Brameza 전용", KeyName = "AddonBramezaYn", IsCustom = true },
				new AddonItem { Text = "2201매니저 연동", KeyName = "AddonCp2201Yn", DbUpdate = DbUpdate_Cp2201Manage, IsCustom = true },
				new AddonItem { Text = "Hmh563 전용", KeyName = "AddonHmh563Yn", IsCustom = true },
				new AddonItem { Text = "Soltelio 전용", KeyName = "AddonSoltelio", IsCustom = true },
				new AddonItem { Text = "ToolSmart 전용", KeyName = "AddonToolSmart", IsCustom = true },

				// DB 구조변경으로 정해지는 기능
				new AddonItem { Text = "샵링커 연동", KeyName = "AddonShopLinker", DbUpdate = DbUpdate_ShopLinker },
				new AddonItem { Text = "본사/총판/지점 관리", KeyName = "AddonOfficesDirector", DbUpdate = DbUpdate_OfficesDirector },
				new AddonItem { Text = "제조 관리", KeyName = "AddonJejoManage", DbUpdate = DbUpdate_JejoManage },
				new AddonItem { Text = "주문 관리", KeyName = "AddonAllalorManage", DbUpdate = DbUpdate_AllalorManage },
				new AddonItem { Text = "고도몰5 연동", KeyName = "AddonGodo5Manage", DbUpdate = DbUpdate_Godo5Manage },
				new AddonItem { Text = "로젠택배 연동", KeyName = "AddonIlogen", DbUpdate = DbUpdate_Ilogen },
				new AddonItem { Text = "출고 확정", KeyName = "AddonSaleOutResult", DbUpdate = DbUpdate_SaleOutResult },
				new AddonItem { Text = "신용카드 자동정산", KeyName = "AddonAutoCRCardRecv", DbUpdate = DbUpdate_AutoCRCardRecv },
				new AddonItem { Text = "유통기한 관리", KeyName = "AddonExpirationDate", DbUpdate = DbUpdate_expirationDate },
				new AddonItem { Text = "묶음 할인", KeyName = "AddonBundleDisCount", DbUpdate = DbUpdate_BundleDisCount },
				new AddonItem { Text = "카페24 연동", KeyName = "AddonCafe24Manage", DbUpdate = DbUpdate_Cafe24Manage },
				new AddonItem { Text = "카드 매입/입금 내역", KeyName = "AddonCardLog",
					DbUpdate = () => DbUpdate_CardBuyReport() && DbUpdate_CardSaleReport() && DbUpdate_CardType() && DbInsert_CardType() && DBAlter_CreditCard() },
				new AddonItem { Text = "이카운트 카드리포트 연동", KeyName = "AddonCardReport", DbUpdate = DbUpdate_CardReport },
				new AddonItem { Text = "주문 검수", KeyName = "AddonOrdCheck", DbUpdate = DbUpdate_OrdCheck },
				new AddonItem { Text = "축산물 이력 관리", KeyName = "AddonStockraising", DbUpdate = DbUpdate_Stockraising },
				new AddonItem { Text = "네트워크 끊김 테스트", KeyName = "AddonOffline", DbUpdate = DbUpdate_Offline },
				new AddonItem { Text = "배송목록 관리(가나상사)", KeyName = "AddonIxradex", DbUpdate = DbUpdate_Ixradex, IsCustom = true },
				new AddonItem { Text = "배송보고서 출력(다라상사)", KeyName = "AddonMelsavia", DbUpdate = DbUpdate_Melsavia, IsCustom = true },
				new AddonItem { Text = "피플피시 전용", KeyName = "AddonPeoplefish", DbUpdate = DbUpdate_AddonPeoplefish, IsCustom = true },
			};

			// A new list is built on each call, so a caller may filter or reorder it without
			// affecting later calls.
			return items;
		}
	}
}
