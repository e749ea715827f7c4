CREATE PROCEDURE [dbo].[SelectAvaliacaoTransporte]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The trips of the company's users in the period (trip dates are yyyyMMdd text): kind, approval
    -- status and number of stops, narrowed by the role, hierarchy and user lists (an empty list: all).
    SELECT D.Id AS IdDeslocamento, D.DataReferencia AS Data, U.Nome AS Usuario, CG.Nome AS Cargo, FI.Nome AS Filial,
           T.Nome AS TipoDeslocamento, ST.Nome AS Status, D.ObservacaoAprovacao,
           (SELECT COUNT(L.Id) FROM [dbo].[LocalIntermediario] L WHERE L.IdDeslocamento = D.Id AND L.Ativo = 1) AS Paradas
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[TipoDeslocamentoAprovacao] T ON T.Id = D.IdTipoDeslocamentoAprovacao
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = D.IdTipoStatusAprovacao
    WHERE U.IdEmpresa = @IdEmpresa AND D.Ativo = 1
      AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(UD.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(UR.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY D.DataReferencia, U.Nome, D.Id
END
