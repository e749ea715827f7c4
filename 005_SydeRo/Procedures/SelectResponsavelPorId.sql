CREATE PROCEDURE [dbo].[SelectResponsavelPorId]
    @Id INT
AS
BEGIN
    -- One guardian as the guardian form shows it.
    SELECT R.Id, R.Ativo, R.DataInclusao, R.DataAtualizacao, R.IdEmpresa, R.IdParentesco, R.IdSexo,
           R.CPF, R.Celular, R.Codigo, R.DataNascimento, R.Email, R.Foto, R.Login, R.Nome, R.RG,
           R.Senha, R.Telefone
    FROM [dbo].[Responsavel] R
    WHERE R.Id = @Id
END
