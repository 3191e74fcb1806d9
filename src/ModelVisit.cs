/*
 * Caches other users' profiles as BeanVisit entries keyed by uid, fetched from the server on
 * demand, and tracks the one currently viewed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelVisit {

	public ModelVisit(){
		this.visitMap = new Dictionary<string, BeanVisit>();
	}

	public Dictionary<string, BeanVisit> visitMap{
		get;
		private set;
	}

	public BeanVisit currentBeanVisit{
		private set;
		get;
	}

	public void addUser(VALRARIX.BeanUserInfo user){
		BeanVisit bean = new BeanVisit ();
		bean.init (user);
		// A uid already present is overwritten.
		this.visitMap[bean.uid] = bean;
	}

	public BeanVisit getBeanVIsit(string uid){
		// Returns null when the uid is not cached, so setName then does nothing and setCurrent
		// stores null.
		if (this.visitMap.ContainsKey (uid)) {
			return this.visitMap[uid];
		}
		return null;
	}

	public void setName(string uid, string name){
		BeanVisit bean = this.getBeanVIsit (uid);
		if (bean != null) {
			bean.userName = name;
		}
	}

	public void setCurrent(string uid){
		this.currentBeanVisit = this.getBeanVIsit (uid);
	}

	public void getBeanVisitFromServer(string uid, System.Action onSuccess){
		// The response's user is cached before onSuccess runs.
		System.Action<RpcSuccessParam> callback = (
			RpcSuccessParam response) => {
			VALRARIX.ResponseUserInfo info = response.getBean<VALRARIX.ResponseUserInfo >();
			this.addUser (info.user);
			if (onSuccess != null) {
				onSuccess ();
			}
		};
		RpcCommandGetUserInfo cmd = new RpcCommandGetUserInfo (uid, callback);
		cmd.execute ();
	}





}
